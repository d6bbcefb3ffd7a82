using Autodesk.Revit.UI;

namespace MineTra.Common.Command
{
    /// <summary>
    /// A command that can be started once its caller has checked the licence.
    /// </summary>
    public interface ICommandStart
    {
        Result Start();
    }
}
