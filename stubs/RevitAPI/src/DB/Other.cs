// Part of the plain in-memory stand-in of the Revit API (called members only).
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>Structural usage of a placed family instance.</summary>
    public enum StructuralType { NonStructural = 0 }
}

namespace Autodesk.Revit.Creation
{
    /// <summary>Creates elements in a document.</summary>
    public partial class Document
    {
        readonly DB.Document document;
        internal Document(DB.Document document) { this.document = document; }

        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Level level, DB.Structure.StructuralType structuralType) =>
            NewFamilyInstance(location, symbol, null, level, structuralType);

        /// <summary>Places an instance of the symbol: the family's instance parameters with their defaults, on the level (or the host's level).</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, Level level, DB.Structure.StructuralType structuralType)
        {
            if (symbol == null || symbol.Document != document) throw new ArgumentException("The symbol does not belong to this document.");
            if (!symbol.IsActive) throw new ArgumentException("The symbol is not active.");
            var instance = new FamilyInstance(document, document.NewId(), null)
            {
                Category = symbol.Category,
                HostId = host?.Id ?? ElementId.InvalidElementId,
                LevelId = level?.Id ?? host?.LevelId ?? ElementId.InvalidElementId,
            };
            instance.InitTypeId(symbol.Id);
            instance.Location = new LocationPoint(location, 0);
            foreach (var p in symbol.InstanceParameters) instance.AddParameter(p);
            document.AddNew(instance);
            return instance;
        }

        /// <summary>Draws an area boundary line of the curve in an area plan.</summary>
        public ModelCurve NewAreaBoundaryLine(SketchPlane sketchPlane, Curve geometryCurve, ViewPlan areaView)
        {
            if (areaView?.ViewType != ViewType.AreaPlan) throw new ArgumentException("The view is not an area plan.");
            var line = new ModelCurve(document, document.NewId())
            {
                Category = document.Settings.Categories.get_Item(BuiltInCategory.OST_AreaSchemeLines),
                LevelId = areaView.LevelId,
                ViewId = areaView.Id,
            };
            line.Location = new LocationCurve(geometryCurve);
            document.AddNew(line);
            return line;
        }
    }
}
