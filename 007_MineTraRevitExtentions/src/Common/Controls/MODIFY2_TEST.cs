using System;
using System.Windows.Forms;
using MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers;

namespace MineTra.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// The modeless modify window: one ElementBrowserModify2 with its named configurations.
    /// Placeholder until the modify-window job lands.
    /// </summary>
    public class MODIFY2_TEST : Form
    {
        public MultiConfigurationController2 FormMultiConfigurationController { get; set; }

        public MODIFY2_TEST()
        {
            throw new NotSupportedException();
        }
    }
}
