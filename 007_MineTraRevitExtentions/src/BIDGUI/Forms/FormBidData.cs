using System;
using System.Windows.Forms;

namespace MineTra.Revit.Extentions.BIDGUI.Forms
{
    /// <summary>
    /// The modeless window of a UcBidData. Placeholder until the BIM dashboard job lands.
    /// </summary>
    public class FormBidData : Form
    {
        public FormBidData()
        {
            throw new NotSupportedException();
        }
    }
}
