using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.Geometry;

namespace MineTra.Revit.Extentions.BID
{
    /// <summary>
    /// Redraws the boundary lines of areas from their boundaries.
    /// </summary>
    public class AreaManager
    {
        private readonly Document _doc;

        public AreaManager(Document doc)
        {
            _doc = doc;
        }

        /// <summary>
        /// Draws an area boundary line along each boundary segment of the areas that has none yet in
        /// the area plan of their level; Failed when none was drawn. Needs an open transaction.
        /// </summary>
        public Result DrawAreaBoundaryCurves(List<Element> elements)
        {
            int count = 0;
            var areaPlans = new FilteredElementCollector(_doc).OfClass(typeof(ViewPlan)).Cast<ViewPlan>().Where(v => v.ViewType == ViewType.AreaPlan).ToList();
            foreach (var area in elements.OfType<Area>())
            {
                var view = areaPlans.FirstOrDefault(v => v.GenLevel?.Id == area.LevelId);
                if (view == null)
                {
                    continue;
                }
                var plane = SketchPlane.Create(_doc, Plane.CreateByNormalAndOrigin(XYZ.BasisZ, new XYZ(0, 0, view.GenLevel.Elevation)));
                var lines = new FilteredElementCollector(_doc, view.Id).OfCategory(BuiltInCategory.OST_AreaSchemeLines).Select(l => (l.Location as LocationCurve)?.Curve as Line).ToList();
                foreach (var segment in area.GetBoundarySegments(new SpatialElementBoundaryOptions()).SelectMany(loop => loop).Where(s => !lines.Contains(s.GetCurve() as Line, new LineComparer())))
                {
                    _doc.Create.NewAreaBoundaryLine(plane, segment.GetCurve(), view);
                    count++;
                }
            }
            return count > 0 ? Result.Succeeded : Result.Failed;
        }
    }
}
