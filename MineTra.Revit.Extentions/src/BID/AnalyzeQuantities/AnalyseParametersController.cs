using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Common.Interfaces;

namespace MineTra.Revit.Extentions.BID.AnalyzeQuantities
{
    /// <summary>
    /// Controller of the analysis window; the browser keeps its parameter choice and grouping in
    /// the files this controller names.
    /// </summary>
    public class AnalyseParametersController : IModifyElementsController2
    {
        public string groupingFileName;
        public string selectedParametersFileName;

        public virtual void InitController(ref ElementBrowserModify2 elementBrowser)
        {
            elementBrowser.groupingFileName = groupingFileName;
            elementBrowser.selectedParametersFileName = selectedParametersFileName;
        }
    }
}
