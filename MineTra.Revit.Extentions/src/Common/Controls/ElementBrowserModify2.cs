using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.ElementExtentions;
using MineTra.ElementUtils;
using MineTra.Revit.Extentions.BIDGUI.UserControls;
using MineTra.Revit.Extentions.BIDGUI.Utils;
using MineTra.Revit.Extentions.Utilities;
using MineTra.Utilities.AppDomainUtils;

namespace MineTra.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// The element browser of the modify and analysis windows: a UcBidData tree and grid over the
    /// given elements, with the parameter choice (columns, grouping, "Total" flags) kept in two
    /// settings files, and look-ups of the selected rows and columns.
    /// </summary>
    public class ElementBrowserModify2 : UserControl
    {
        /// <summary>
        /// Whether the browser may show elements of several categories at once.
        /// </summary>
        public static bool AllowMultiCategory = true;

        public UIApplication uiApp;
        public UcBidData bidBrowser;
        public List<Category> SelectedCategories = new List<Category>();
        public List<ParameterInfo> allParameters = new List<ParameterInfo>();
        public Dictionary<string, ParameterInfo> groupingParameters = new Dictionary<string, ParameterInfo>();
        public string selectedParametersFileName;
        public string groupingFileName;
        public List<string> DefaultParameterNames = new List<string> { "Family", "Type" };
        public List<string> DefaultGroupingNames = new List<string> { "Family", "Type" };

        public UcBidData BidBrowser
        {
            get { return bidBrowser; }
        }

        public List<ElementInfoCS> _allElements => bidBrowser.Elements;

        public List<ParameterInfo> SelectedParametersInfoList => bidBrowser.BidDataHolder.SelectedParameters;

        public ElementBrowserModify2()
        {
            Dock = DockStyle.Fill;
            bidBrowser = new UcBidData { Dock = DockStyle.Fill };
            Controls.Add(bidBrowser);
        }

        /// <summary>
        /// Shows the elements with the saved parameter choice, else the default one (then saved).
        /// </summary>
        public void Init(UIApplication uiApp, IEnumerable<Element> elements)
        {
            this.uiApp = uiApp;
            bidBrowser.DocumentHolder = new DocumentContainer(uiApp, false, true);
            var list = elements.ToList();
            SelectedCategories = SelectionUtils.GetDistinctCategories(list);
            allParameters = ParameterInfo.CollectParameters(list);
            var selected = MatchParameters(LoadSelectedParameters()) ?? FindParameters(DefaultParameterNames);
            var grouping = MatchParameters(Load(groupingFileName)) ?? FindParameters(DefaultGroupingNames);
            Apply(selected, grouping);
            bidBrowser.LoadElements(list);
        }

        /// <summary>
        /// Drops deleted elements, re-reads the values and rebuilds the tree and the grid.
        /// </summary>
        public void RefreshData()
        {
            bidBrowser.LoadElements(_allElements.Select(x => x.Element).Where(x => x.IsValidObject).ToList());
        }

        /// <summary>
        /// Shows the chosen columns and grouping, saves them to the settings files and refreshes.
        /// </summary>
        public void SetParameters(List<ParameterInfo> selected, List<ParameterInfo> grouping)
        {
            Apply(selected, grouping);
            RefreshData();
        }

        /// <summary>
        /// Takes the columns and grouping and saves them to the settings files.
        /// </summary>
        private void Apply(List<ParameterInfo> selected, List<ParameterInfo> grouping)
        {
            bidBrowser.BidDataHolder.SelectedParameters = selected;
            groupingParameters = grouping.ToDictionary(x => x.Name);
            bidBrowser.GroupFields = grouping.Select(x => x.Name).ToList();
            Save(selectedParametersFileName, selected);
            Save(groupingFileName, grouping);
        }

        /// <summary>
        /// Opens the parameter choice dialog; on OK applies and saves the choice.
        /// </summary>
        public bool ChooseParameters()
        {
            using (var form = new FormSelectParameters(allParameters, SelectedParametersInfoList, groupingParameters.Values.ToList()))
            {
                if (form.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return false;
                }
                SetParameters(form.SelectedParameters, form.GroupingParameters);
                return true;
            }
        }

        /// <summary>
        /// The saved columns from the selected-parameters file; null when there is none.
        /// </summary>
        public List<ParameterInfo> LoadSelectedParameters()
        {
            return Load(selectedParametersFileName);
        }

        private static List<ParameterInfo> Load(string fileName)
        {
            return fileName == null ? null : ApplicationData.DeserializeXml(typeof(List<ParameterInfo>), fileName, true) as List<ParameterInfo>;
        }

        private static void Save(string fileName, List<ParameterInfo> parameters)
        {
            if (fileName != null)
            {
                ApplicationData.SerializeXml(parameters, fileName);
            }
        }

        /// <summary>
        /// The browser's parameters of the saved ones' names, with their saved flags; null for null.
        /// </summary>
        public List<ParameterInfo> MatchParameters(List<ParameterInfo> saved)
        {
            return saved?.Select(x =>
            {
                var parameter = allParameters.Find(p => p.Name == x.Name);
                if (parameter != null)
                {
                    parameter.KeyValueList = x.KeyValueList;
                }
                return parameter;
            }).Where(x => x != null).ToList();
        }

        private List<ParameterInfo> FindParameters(List<string> names)
        {
            return names.Select(x => allParameters.Find(p => p.Name == x)).Where(x => x != null).ToList();
        }

        public List<DataGridViewRow> GetSelectedRows()
        {
            return BidDataUtils.GetSelectedRows(bidBrowser.dataGridView);
        }

        public List<DataGridViewColumn> GetSelectedColumns()
        {
            return bidBrowser.dataGridView.SelectedCells.GetDataGridViewCells().Select(x => x.OwningColumn).Distinct().OrderBy(x => x.Index).ToList();
        }

        public List<ElementInfoCS> GetGridViewElementInfos()
        {
            return BidDataUtils.GetGridViewRowsElementInfos(bidBrowser.dataGridView);
        }

        public List<Element> GetSelectedElements()
        {
            return GetGridViewElementInfos().Select(x => x.Element).ToList();
        }

        public List<Element> GetAllElementsAsElementsForCategory(long categoryId)
        {
            return _allElements.Where(x => x.Element.Category?.Id.Value == categoryId).Select(x => x.Element).ToList();
        }

        /// <summary>
        /// Adds the parameter of that name found on the elements when the browser does not know it.
        /// </summary>
        public void AddToAllParametersIfNeeded(string parameterName, List<Element> elements)
        {
            if (allParameters.Any(x => x.Name == parameterName))
            {
                return;
            }
            var parameter = elements.Select(x => x.LookupParameter(parameterName)).FirstOrDefault(x => x != null);
            if (parameter != null)
            {
                allParameters.Add(new ParameterInfo(parameter, true));
            }
        }

        /// <summary>
        /// Shows the parameter as a column (not saved).
        /// </summary>
        public void AddToSelectedParameters(string parameterName)
        {
            var parameter = allParameters.Find(x => x.Name == parameterName);
            if (parameter != null && !SelectedParametersInfoList.Contains(parameter))
            {
                SelectedParametersInfoList.Add(parameter);
            }
        }

        public void RefreshDataLIGHT(string parameterName)
        {
            RefreshData();
        }
    }
}
