using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MineTra.Revit.Extentions.BID
{
    /// <summary>
    /// Redraws the boundary lines of areas. Placeholder until the modify-window job lands.
    /// </summary>
    public class AreaManager
    {
        public AreaManager(Document doc)
        {
            throw new NotSupportedException();
        }

        public Result DrawAreaBoundaryCurves(List<Element> elements)
        {
            throw new NotSupportedException();
        }
    }
}
