using System.Data;
using System.Windows.Forms;
using MineTra.Utilities.AppDomainUtils;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers
{
    /// <summary>
    /// Keeps a grid's sort (column and direction) in a settings file named after its key.
    /// </summary>
    public class SortFilterController2
    {
        private readonly string _fileName;

        public SortFilterController2(string configKey)
        {
            _fileName = configKey + ".xml";
        }

        public class SortSetting
        {
            public string Column;
            public bool Descending;
        }

        /// <summary>
        /// Restores the saved sort now and whenever the grid is filled and saves the sort the user picks.
        /// </summary>
        public void Attach(DataGridView grid)
        {
            void Restore()
            {
                var setting = ApplicationData.DeserializeXml(typeof(SortSetting), _fileName, true) as SortSetting;
                var sort = "[" + setting?.Column + "]" + (setting != null && setting.Descending ? " DESC" : "");
                if (grid.DataSource is DataTable table && setting?.Column != null && table.Columns.Contains(setting.Column) && table.DefaultView.Sort != sort)
                {
                    table.DefaultView.Sort = sort;
                }
            }
            Restore();
            grid.DataBindingComplete += (s, e) => Restore();
            grid.Sorted += (s, e) => ApplicationData.SerializeXml(new SortSetting { Column = grid.SortedColumn.Name, Descending = grid.SortOrder == SortOrder.Descending }, _fileName);
        }
    }
}
