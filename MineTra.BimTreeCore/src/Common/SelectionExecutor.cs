using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using MineTra.Common.Excecutors.Interfaces;
using MineTra.ElementExtentions;

namespace MineTra.Common.ObjSrvcExecutors
{
    /// <summary>
    /// Changes the Revit selection from a modeless window through an executor.
    /// </summary>
    public static class SelectionExecutor
    {
        /// <summary>
        /// Replaces the selection of the active document with the elements.
        /// </summary>
        public static void SelectElements(IActionExecutor executor, IEnumerable<Element> elements)
        {
            var ids = elements.Select(x => x.Id).ToList();
            executor.Execute(app => app.ActiveUIDocument.SelectElementIds(ids, true));
        }
    }
}
