using System;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Common.Interfaces;

namespace MineTra.Revit.Extentions.BID.AnalyzeQuantities
{
    /// <summary>
    /// Grid-menu controller of the analysis window; keeps the parameter choice and grouping in
    /// the files it names. Placeholder until the analyse-totals job lands.
    /// </summary>
    public class AnalyseParametersController : IModifyElementsController2
    {
        public string groupingFileName;
        public string selectedParametersFileName;

        public AnalyseParametersController()
        {
            throw new NotSupportedException();
        }

        public virtual void InitController(ref ElementBrowserModify2 elementBrowser)
        {
            throw new NotSupportedException();
        }
    }
}
