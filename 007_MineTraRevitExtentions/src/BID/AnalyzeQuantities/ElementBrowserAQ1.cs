using System;
using System.Data;
using MineTra.Revit.Extentions.Common.Controls;

namespace MineTra.Revit.Extentions.BID.AnalyzeQuantities
{
    /// <summary>
    /// Browser whose grid shows one row per group of equal elements, from its aggregated table.
    /// Placeholder until the analyse-totals job lands.
    /// </summary>
    public class ElementBrowserAQ1 : ElementBrowserModify2
    {
        public DataTable _allElementsTable;

        public ElementBrowserAQ1()
        {
            throw new NotSupportedException();
        }
    }
}
