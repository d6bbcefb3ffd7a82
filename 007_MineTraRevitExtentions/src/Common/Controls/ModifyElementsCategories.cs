using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using MineTra.ElementExtentions;

namespace MineTra.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// Category picker over the categories of the document's elements. Placeholder until the
    /// analyse-totals job lands.
    /// </summary>
    public class ModifyElementsCategories
    {
        public bool MultiSelect { get; set; }

        public List<Category> SelectedCategories { get; private set; }

        public ModifyElementsCategories(DocumentContainer documentContainer)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Shows the picker; false when cancelled.
        /// </summary>
        public bool PromptSelectCategory()
        {
            throw new NotSupportedException();
        }
    }
}
