/*
 * Holds a copied list-view row with its current and default positions and a check flag, sorts such
 * entries back into their default order, and maps three property-group labels to localized text
 * for languages other than English.
 */
using System.Collections.Generic;
using Ac.Mui;

namespace MineTra.Revit.Extentions.Common.Controls
{
    public class ListViewFieldsOrderListClass
    {
        public System.Windows.Forms.ListViewItem clone;
        public int currentIndex;
        public int defaultIndex;
        public bool check;

        public ListViewFieldsOrderListClass(System.Windows.Forms.ListViewItem clone, int currentIndex, int defaultIndex, bool check)
        {
            this.clone = clone;
            this.currentIndex = currentIndex;
            this.defaultIndex = defaultIndex;
            this.check = check;
        }
    }

    public class ListViewFieldsTranslation
    {
        public static string TranslateGroupField(string value)
        {
            // For English the label passes through unchanged; otherwise only three known group
            // names are looked up, and any other value is returned as given.
            if (Localization.Language == "en") return value;

            if (value == "Identity Data") { return Localization.GetString("labelIdentityData", "Identity Data."); }
            else if (value == "Other") { return Localization.GetString("labelOther", "Other."); }
            else if (value == "Graphics") { return Localization.GetString("labelGraphics", "Graphics."); }
            else { return value; }
        }
    }

    public class ListViewItemSorterForDefaultIndexes : IComparer<ListViewFieldsOrderListClass>
    {
        public int Compare(ListViewFieldsOrderListClass index1, ListViewFieldsOrderListClass index2)
        {
            // Orders ascending by defaultIndex, so an entry with index 2 sorts before one with 5
            // (result -1); equal indices return 0.
            return index1.defaultIndex.CompareTo(index2.defaultIndex);
        }
    }
}
