using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers;
using MineTra.Revit.Extentions.Common.Interfaces;

namespace MineTra.Revit.Extentions.BID.AnalyzeQuantities
{
    /// <summary>
    /// The analysis window: a MODIFY2_TEST holding an ElementBrowserAQ1.
    /// </summary>
    public class FormAnalyseQuantities1 : MODIFY2_TEST
    {
        public FormAnalyseQuantities1()
        {
            Name = nameof(FormAnalyseQuantities1);
        }

        /// <summary>
        /// Shows the elements in the browser (controller's menu and files first) in a new modeless window.
        /// </summary>
        public static void Open(UIApplication uiApp, IEnumerable<Element> elements, ElementBrowserAQ1 browser, IModifyElementsController2 controller, MultiConfigurationController2 configurations, string title)
        {
            ElementBrowserModify2 elementBrowser = browser;
            controller?.InitController(ref elementBrowser);
            browser.Init(uiApp, elements);
            var form = new FormAnalyseQuantities1 { FormMultiConfigurationController = configurations, Text = title };
            form.SetBrowser(browser);
            form.Show();
        }
    }
}
