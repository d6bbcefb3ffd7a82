// Part of the plain in-memory stand-in of the Revit API (called members only).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Built-in categories (ids as in the real API).</summary>
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Walls = -2000011,
        OST_Windows = -2000014,
        OST_Doors = -2000023,
        OST_Floors = -2000032,
        OST_Roofs = -2000035,
        OST_Ceilings = -2000038,
        OST_Lines = -2000051,
        OST_AreaSchemeLines = -2000079,
        OST_Furniture = -2000080,
        OST_Columns = -2000100,
        OST_Stairs = -2000120,
        OST_Railings = -2000126,
        OST_GenericModel = -2000151,
        OST_Rooms = -2000160,
        OST_Grids = -2000220,
        OST_Levels = -2000240,
        OST_Views = -2000279,
        OST_Schedules = -2000573,
        OST_Casework = -2001000,
        OST_ElectricalEquipment = -2001040,
        OST_ElectricalFixtures = -2001060,
        OST_LightingFixtures = -2001120,
        OST_MechanicalEquipment = -2001140,
        OST_PlumbingFixtures = -2001160,
        OST_StructuralFoundation = -2001300,
        OST_StructuralFraming = -2001320,
        OST_StructuralColumns = -2001330,
        OST_SpecialityEquipment = -2001350,
        OST_RvtLinks = -2001352,
        OST_Areas = -2003200,
        OST_PipeFitting = -2008049,
        OST_PipeAccessory = -2008055,
        OST_Sprinklers = -2008099,
    }

    /// <summary>Kind of a category.</summary>
    public enum CategoryType { Invalid = 0, Model = 1, Annotation = 2, Internal = 3, AnalyticalModel = 4 }

    /// <summary>A built-in category as seen from one document.</summary>
    public partial class Category
    {
        static readonly Dictionary<BuiltInCategory, string> names = new Dictionary<BuiltInCategory, string>
        {
            { BuiltInCategory.OST_Walls, "Walls" }, { BuiltInCategory.OST_Windows, "Windows" },
            { BuiltInCategory.OST_Doors, "Doors" }, { BuiltInCategory.OST_Floors, "Floors" },
            { BuiltInCategory.OST_Roofs, "Roofs" }, { BuiltInCategory.OST_Ceilings, "Ceilings" },
            { BuiltInCategory.OST_Lines, "Lines" }, { BuiltInCategory.OST_AreaSchemeLines, "Area Boundary" },
            { BuiltInCategory.OST_RvtLinks, "RVT Links" }, { BuiltInCategory.OST_Furniture, "Furniture" },
            { BuiltInCategory.OST_Columns, "Columns" }, { BuiltInCategory.OST_Stairs, "Stairs" },
            { BuiltInCategory.OST_Railings, "Railings" }, { BuiltInCategory.OST_GenericModel, "Generic Models" },
            { BuiltInCategory.OST_Rooms, "Rooms" }, { BuiltInCategory.OST_Grids, "Grids" },
            { BuiltInCategory.OST_Levels, "Levels" }, { BuiltInCategory.OST_Views, "Views" },
            { BuiltInCategory.OST_Schedules, "Schedules" }, { BuiltInCategory.OST_Casework, "Casework" },
            { BuiltInCategory.OST_ElectricalEquipment, "Electrical Equipment" },
            { BuiltInCategory.OST_ElectricalFixtures, "Electrical Fixtures" },
            { BuiltInCategory.OST_LightingFixtures, "Lighting Fixtures" },
            { BuiltInCategory.OST_MechanicalEquipment, "Mechanical Equipment" },
            { BuiltInCategory.OST_PlumbingFixtures, "Plumbing Fixtures" },
            { BuiltInCategory.OST_StructuralFoundation, "Structural Foundations" },
            { BuiltInCategory.OST_StructuralFraming, "Structural Framing" },
            { BuiltInCategory.OST_StructuralColumns, "Structural Columns" },
            { BuiltInCategory.OST_SpecialityEquipment, "Specialty Equipment" },
            { BuiltInCategory.OST_Areas, "Areas" }, { BuiltInCategory.OST_PipeFitting, "Pipe Fittings" },
            { BuiltInCategory.OST_PipeAccessory, "Pipe Accessories" }, { BuiltInCategory.OST_Sprinklers, "Sprinklers" },
        };

        internal Category(BuiltInCategory builtInCategory)
        {
            BuiltInCategory = builtInCategory;
            Id = new ElementId(builtInCategory);
            Name = names[builtInCategory];
        }

        internal static IEnumerable<BuiltInCategory> All => names.Keys;

        public ElementId Id { get; }
        public string Name { get; }
        public BuiltInCategory BuiltInCategory { get; }
        public CategoryType CategoryType =>
            BuiltInCategory == BuiltInCategory.OST_Views || BuiltInCategory == BuiltInCategory.OST_Schedules || BuiltInCategory == BuiltInCategory.OST_Grids || BuiltInCategory == BuiltInCategory.OST_Levels
                || BuiltInCategory == BuiltInCategory.OST_AreaSchemeLines || BuiltInCategory == BuiltInCategory.OST_RvtLinks
                ? CategoryType.Annotation : CategoryType.Model;
        public bool AllowsBoundParameters => CategoryType == CategoryType.Model;

        public static Category GetCategory(Document document, BuiltInCategory categoryId) => document.Settings.Categories.get_Item(categoryId);
        public static Category GetCategory(Document document, ElementId categoryId) =>
            Enum.IsDefined(typeof(BuiltInCategory), (int)categoryId.Value) ? GetCategory(document, (BuiltInCategory)(int)categoryId.Value) : null;

        public override bool Equals(object obj) => obj is Category c && c.BuiltInCategory == BuiltInCategory;
        public override int GetHashCode() => (int)BuiltInCategory;
    }

    /// <summary>The categories of a document.</summary>
    public partial class Categories : IEnumerable<Category>
    {
        readonly Dictionary<BuiltInCategory, Category> categories;
        internal Categories() { categories = Category.All.ToDictionary(c => c, c => new Category(c)); }

        public int Size => categories.Count;
        public bool IsEmpty => categories.Count == 0;
        public Category get_Item(BuiltInCategory categoryId) => categories.TryGetValue(categoryId, out var c) ? c : null;
        public Category get_Item(string name) => categories.Values.FirstOrDefault(c => c.Name == name);
        public IEnumerator<Category> GetEnumerator() => categories.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Document-wide settings (its categories).</summary>
    public partial class Settings
    {
        internal Settings() { }
        public Categories Categories { get; } = new Categories();
    }
}
