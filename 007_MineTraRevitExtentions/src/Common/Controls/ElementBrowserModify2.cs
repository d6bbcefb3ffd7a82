using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.ElementExtentions;
using MineTra.Revit.Extentions.BIDGUI.UserControls;

namespace MineTra.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// The modify window's browser: a UcBidData grid and tree over the elements of the chosen
    /// categories, with the parameter choice and element look-ups. Placeholder until the
    /// modify-window job lands.
    /// </summary>
    public class ElementBrowserModify2 : UserControl
    {
        /// <summary>
        /// Whether the browser may show elements of several categories at once.
        /// </summary>
        public static bool AllowMultiCategory = true;

        public UIApplication uiApp;
        public UcBidData bidBrowser;
        public List<ElementInfoCS> _allElements;
        public List<Category> SelectedCategories;
        public List<ParameterInfo> SelectedParametersInfoList;
        public Dictionary<string, ParameterInfo> groupingParameters;
        public List<ParameterInfo> allParameters;

        public UcBidData BidBrowser
        {
            get { return bidBrowser; }
        }

        public ElementBrowserModify2()
        {
            throw new NotSupportedException();
        }

        public List<Element> GetSelectedElements()
        {
            throw new NotSupportedException();
        }

        public List<Element> GetAllElementsAsElementsForCategory(long categoryId)
        {
            throw new NotSupportedException();
        }

        public List<DataGridViewColumn> GetSelectedColumns()
        {
            throw new NotSupportedException();
        }

        public List<DataGridViewRow> GetSelectedRows()
        {
            throw new NotSupportedException();
        }

        public List<ElementInfoCS> GetGridViewElementInfos()
        {
            throw new NotSupportedException();
        }

        public List<ParameterInfo> LoadSelectedParameters()
        {
            throw new NotSupportedException();
        }

        public void AddToAllParametersIfNeeded(string parameterName, List<Element> elements)
        {
            throw new NotSupportedException();
        }

        public void AddToSelectedParameters(string parameterName)
        {
            throw new NotSupportedException();
        }

        public void RefreshDataLIGHT(string parameterName)
        {
            throw new NotSupportedException();
        }
    }
}
