// Part of the plain in-memory stand-in of the Revit API (called members only).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Built-in categories (ids as in the real API).</summary>
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Walls = -2000011,
        OST_Doors = -2000023,
        OST_AreaSchemeLines = -2000079,
        OST_Furniture = -2000080,
        OST_GenericModel = -2000151,
        OST_Grids = -2000220,
        OST_Levels = -2000240,
        OST_Views = -2000279,
        OST_LightingFixtures = -2001120,
        OST_StructuralFraming = -2001320,
        OST_RvtLinks = -2001352,
        OST_Areas = -2003200,
        OST_Sprinklers = -2008099,
    }

    /// <summary>Kind of a category.</summary>
    public enum CategoryType { Model = 1, Annotation = 2 }

    /// <summary>A built-in category as seen from one document.</summary>
    public partial class Category
    {
        /// <summary>
        /// Only these thirteen categories exist in this stub, so the constructor's lookup throws
        /// for any other value, and Categories.get_Item and Category.GetCategory give null for it,
        /// whereas a Revit document holds many more built-in categories.
        /// </summary>
        static readonly Dictionary<BuiltInCategory, string> names = new Dictionary<BuiltInCategory, string>
        {
            { BuiltInCategory.OST_Walls, "Walls" }, { BuiltInCategory.OST_Doors, "Doors" },
            { BuiltInCategory.OST_AreaSchemeLines, "Area Boundary" }, { BuiltInCategory.OST_Furniture, "Furniture" },
            { BuiltInCategory.OST_GenericModel, "Generic Models" }, { BuiltInCategory.OST_Grids, "Grids" },
            { BuiltInCategory.OST_Levels, "Levels" }, { BuiltInCategory.OST_Views, "Views" },
            { BuiltInCategory.OST_LightingFixtures, "Lighting Fixtures" },
            { BuiltInCategory.OST_StructuralFraming, "Structural Framing" }, { BuiltInCategory.OST_RvtLinks, "RVT Links" },
            { BuiltInCategory.OST_Areas, "Areas" }, { BuiltInCategory.OST_Sprinklers, "Sprinklers" },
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
            BuiltInCategory == BuiltInCategory.OST_Views || BuiltInCategory == BuiltInCategory.OST_Grids || BuiltInCategory == BuiltInCategory.OST_Levels
                || BuiltInCategory == BuiltInCategory.OST_AreaSchemeLines || BuiltInCategory == BuiltInCategory.OST_RvtLinks
                ? CategoryType.Annotation : CategoryType.Model;

        public static Category GetCategory(Document document, ElementId categoryId) => document.Settings.Categories.get_Item((BuiltInCategory)categoryId.Value);

        public override bool Equals(object obj) => obj is Category c && c.BuiltInCategory == BuiltInCategory;
        public override int GetHashCode() => (int)BuiltInCategory;
    }

    /// <summary>The categories of a document.</summary>
    public partial class Categories
    {
        readonly Dictionary<BuiltInCategory, Category> categories;
        internal Categories() { categories = Category.All.ToDictionary(c => c, c => new Category(c)); }

        public Category get_Item(BuiltInCategory categoryId) => categories.TryGetValue(categoryId, out var c) ? c : null;
    }

    /// <summary>Document-wide settings (its categories).</summary>
    public partial class Settings
    {
        internal Settings() { }
        public Categories Categories { get; } = new Categories();
    }
}
