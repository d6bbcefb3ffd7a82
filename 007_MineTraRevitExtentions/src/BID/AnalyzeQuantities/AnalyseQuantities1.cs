using System;
using Autodesk.Revit.UI;
using MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers;
using MineTra.Revit.Extentions.Common.Interfaces;

namespace MineTra.Revit.Extentions.BID.AnalyzeQuantities
{
    /// <summary>
    /// Opens the totals analysis window (FormAnalyseQuantities1) over the selected elements.
    /// Placeholder until the analyse-totals job lands.
    /// </summary>
    public class AnalyseQuantities1
    {
        public string selectedParametersFilePreffix { get; set; }
        public string groupingFilePreffix { get; set; }
        public IModifyElementsController2 FormController { get; set; }
        public MultiConfigurationController2 FormMultiConfigurationController { get; set; }

        public AnalyseQuantities1()
        {
            throw new NotSupportedException();
        }

        public void Proceed(UIApplication uiApp, string transactionName)
        {
            throw new NotSupportedException();
        }
    }
}
