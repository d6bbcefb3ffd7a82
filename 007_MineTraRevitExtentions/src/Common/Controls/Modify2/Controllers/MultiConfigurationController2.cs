using System;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers
{
    /// <summary>
    /// Named configurations (parameter choice, grouping, sort and filter) of a window, saved under
    /// a configuration key. Placeholder until the analyse-totals job lands.
    /// </summary>
    public class MultiConfigurationController2
    {
        public SortFilterController2 SortFilterController { get; set; }

        public MultiConfigurationController2(string configKey)
        {
            throw new NotSupportedException();
        }

        public string GetActiveConfigurationUID()
        {
            throw new NotSupportedException();
        }

        public string GetActiveConfigurationName()
        {
            throw new NotSupportedException();
        }

        public void SetConfigurationUID(string guid)
        {
            throw new NotSupportedException();
        }
    }
}
