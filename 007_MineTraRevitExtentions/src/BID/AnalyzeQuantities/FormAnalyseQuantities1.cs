using System;
using MineTra.Revit.Extentions.Common.Controls;

namespace MineTra.Revit.Extentions.BID.AnalyzeQuantities
{
    /// <summary>
    /// The analysis window: a MODIFY2_TEST holding an ElementBrowserAQ1. Placeholder until the
    /// analyse-totals job lands.
    /// </summary>
    public class FormAnalyseQuantities1 : MODIFY2_TEST
    {
        public FormAnalyseQuantities1()
        {
            throw new NotSupportedException();
        }
    }
}
