/*
 * Proceed collects the active document's selected elements, dropping ids that no longer resolve to
 * an element. It opens the totals window over them with a new ElementBrowserAQ1 and the two
 * controllers held by this object, so those should be set before calling.
 */
using Autodesk.Revit.UI;
using MineTra.ElementUtils;
using MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers;

namespace MineTra.Revit.Extentions.BID.AnalyzeQuantities
{
    /// <summary>
    /// Opens the totals analysis window over the selected elements.
    /// </summary>
    public class AnalyseQuantities1
    {
        public string selectedParametersFilePreffix { get; set; }
        public string groupingFilePreffix { get; set; }
        public AnalyseParametersController FormController { get; set; }
        public MultiConfigurationController2 FormMultiConfigurationController { get; set; }

        public void Proceed(UIApplication uiApp, string transactionName)
        {
            FormAnalyseQuantities1.Open(uiApp, SelectionUtils.GetSelectedElements(uiApp.ActiveUIDocument), new ElementBrowserAQ1(), FormController, FormMultiConfigurationController, transactionName);
        }
    }
}
