using System;
using Autodesk.Revit.UI;

namespace MineTra.Common.Excecutors.Interfaces
{
    /// <summary>
    /// Runs actions that need the Revit API context.
    /// </summary>
    public interface IActionExecutor
    {
        void Execute(Action<UIApplication> action);
    }
}
