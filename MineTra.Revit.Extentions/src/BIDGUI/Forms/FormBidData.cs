/*
 * A window hosting one UcBidData that fills it, titled with the component name and opening at 1000
 * by 600 pixels.
 */
using System.Drawing;
using System.Windows.Forms;
using MineTra.Revit.Extentions.BIDGUI.UserControls;
using MineTra.Utilities.AppDomainUtils;

namespace MineTra.Revit.Extentions.BIDGUI.Forms
{
    /// <summary>
    /// The modeless window of a UcBidData.
    /// </summary>
    public class FormBidData : Form
    {
        /// <summary>
        /// Initialized before the constructor body, so callers can configure it before Show.
        /// </summary>
        public UcBidData BidData { get; } = new UcBidData { Dock = DockStyle.Fill };

        public FormBidData()
        {
            Name = nameof(FormBidData);
            Text = ConfigAppDomain.GetComponentName();
            Size = new Size(1000, 600);
            Controls.Add(BidData);
        }
    }
}
