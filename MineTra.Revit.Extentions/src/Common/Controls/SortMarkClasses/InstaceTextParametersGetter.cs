using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using MineTra.ElementUtils;
using MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands;

namespace MineTra.Revit.Extentions.Common.Controls.SortMarkClasses
{
    /// <summary>
    /// Lets the user pick a writable instance parameter of a category's elements.
    /// </summary>
    public static class InstaceTextParametersGetter
    {
        /// <summary>
        /// The chosen name among the writable parameters of data type specTypeId of the
        /// category's elements (preset selected first); empty when cancelled.
        /// </summary>
        public static string GetParameter(Document doc, Category category, string preset, ForgeTypeId specTypeId)
        {
            var names = CollectorUtils.GetInstancesOfCategory(doc, category.Id)
                .SelectMany(e => e.GetOrderedParameters()).Where(p => !p.IsReadOnly && p.Definition.GetDataType() == specTypeId)
                .Select(p => p.Definition.Name).Distinct().OrderBy(n => n);
            return PickDialog.Pick(Localization.GetString("labelSelectParameter", "Select a parameter"), names, preset) ?? "";
        }
    }
}
