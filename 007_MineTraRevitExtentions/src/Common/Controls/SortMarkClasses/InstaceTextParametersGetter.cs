using System;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Common.Controls.SortMarkClasses
{
    /// <summary>
    /// Lets the user pick or create a text parameter of a category. Placeholder until the
    /// modify-window job lands.
    /// </summary>
    public static class InstaceTextParametersGetter
    {
        /// <summary>
        /// The chosen parameter's name; empty when cancelled.
        /// </summary>
        public static string GetParameter(Document doc, Category category, string preset, ForgeTypeId specTypeId)
        {
            throw new NotSupportedException();
        }
    }
}
