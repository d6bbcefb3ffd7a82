using System;
using System.Collections.Generic;
using MineTra.Revit.Extentions.BID;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Row filters of the element tables. Placeholder until the analysis job lands.
    /// </summary>
    public static class DataSetUtilities
    {
        /// <summary>
        /// The tree path's tags as key/value filter entries.
        /// </summary>
        public static List<MineTra.StorageClasses.KeyValue> GetKeyValueList4RowFilter(List<BidBrowserTreeViewTag> tags)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A DataView.RowFilter clause "column = value".
        /// </summary>
        public static string GetString4RowFilter(string columnName, object value)
        {
            throw new NotSupportedException();
        }
    }
}
