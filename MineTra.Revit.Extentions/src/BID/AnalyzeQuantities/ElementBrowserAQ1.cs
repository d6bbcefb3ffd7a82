using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using MineTra.ElementExtentions;
using MineTra.Revit.Extentions.BIDGUI.UserControls;
using MineTra.Revit.Extentions.Common.Controls;

namespace MineTra.Revit.Extentions.BID.AnalyzeQuantities
{
    /// <summary>
    /// Browser whose grid shows one row per group of elements with equal grouping values: text
    /// columns hold the common value or "Varies", "Total" columns the sum, res_Quantity the count,
    /// res_NestLevel the deepest nesting, res_Library whether the library offers the family.
    /// </summary>
    public class ElementBrowserAQ1 : ElementBrowserModify2
    {
        public const string QuantityColumnName = "res_Quantity";
        public const string NestLevelColumnName = "res_NestLevel";
        public const string LibraryColumnName = "res_Library";
        public const string ValueIfVaries = "Varies";

        /// <summary>
        /// The family names the library offers; null: no library column.
        /// </summary>
        public HashSet<string> LibraryFamilies;

        public ElementBrowserAQ1()
        {
            bidBrowser.TableBuilder = BuildAggregatedTable;
        }

        /// <summary>
        /// The aggregated table of all the browser's elements.
        /// </summary>
        public DataTable _allElementsTable => BuildAggregatedTable(bidBrowser.Elements);

        public DataTable BuildAggregatedTable(List<ElementInfoCS> infos)
        {
            var table = new DataTable();
            table.Columns.Add(UcBidData.ElementColumnName, typeof(ElementInfoCS));
            foreach (var parameter in SelectedParametersInfoList)
            {
                table.Columns.Add(parameter.Name, IsTotal(parameter) ? typeof(double) : typeof(string));
            }
            table.Columns.Add(QuantityColumnName, typeof(int));
            table.Columns.Add(NestLevelColumnName, typeof(int));
            if (LibraryFamilies != null)
            {
                table.Columns.Add(LibraryColumnName, typeof(string));
            }
            foreach (var group in infos.GroupBy(x => string.Join("\n", bidBrowser.GroupFields.Select(f => bidBrowser.GetFieldValue(x, f)))))
            {
                var row = new List<object> { group.First() };
                foreach (var parameter in SelectedParametersInfoList)
                {
                    var values = group.Select(x => x.GetParameterValue(parameter)).ToList();
                    row.Add(IsTotal(parameter) ? values.Sum(x => ToNumber(x)) : values.Distinct().Count() == 1 ? values[0] : (object)ValueIfVaries);
                }
                row.Add(group.Count());
                row.Add(group.Max(x => GetNestLevel(x.Element)));
                if (LibraryFamilies != null)
                {
                    row.Add(LibraryFamilies.Contains(group.First().FamilyName) ? "Yes" : "No");
                }
                table.Rows.Add(row.ToArray());
            }
            return table;
        }

        private static bool IsTotal(ParameterInfo parameter)
        {
            return parameter.KeyValueList.GetItemValueAsBoolean("Total");
        }

        private static double ToNumber(string text)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;
        }

        /// <summary>
        /// How many family instances the element is nested in (0: not nested).
        /// </summary>
        public static int GetNestLevel(Element element)
        {
            var level = 0;
            for (var instance = element as FamilyInstance; instance?.SuperComponent is FamilyInstance parent; instance = parent)
            {
                level++;
            }
            return level;
        }
    }
}
