using System;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers
{
    /// <summary>
    /// Sort and filter settings of a grid, saved under a configuration key. Placeholder until the
    /// analyse-totals job lands.
    /// </summary>
    public class SortFilterController2
    {
        public SortFilterController2(string configKey)
        {
            throw new NotSupportedException();
        }
    }
}
