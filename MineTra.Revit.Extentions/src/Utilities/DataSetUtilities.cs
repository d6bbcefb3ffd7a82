using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MineTra.Revit.Extentions.BID;
using MineTra.StorageClasses;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Row filters of the element tables.
    /// </summary>
    public static class DataSetUtilities
    {
        /// <summary>
        /// The tree path's tags as key/value filter entries (field name, value).
        /// </summary>
        public static List<KeyValue> GetKeyValueList4RowFilter(List<BidBrowserTreeViewTag> tags)
        {
            return tags.Where(x => x != null).Select(x => new KeyValue(x.FieldName, x.Value)).ToList();
        }

        /// <summary>
        /// A DataView.RowFilter clause: "[column] = 'text'", "[column] = 12.5" for numbers, "[column] IS NULL".
        /// </summary>
        public static string GetString4RowFilter(string columnName, object value)
        {
            var column = "[" + columnName.Replace("\\", "\\\\").Replace("]", "\\]") + "]";
            if (value == null || value == DBNull.Value)
            {
                return column + " IS NULL";
            }
            if (value is string || value is bool || !(value is IConvertible))
            {
                return column + " = '" + value.ToString().Replace("'", "''") + "'";
            }
            return column + " = " + Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
