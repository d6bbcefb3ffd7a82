using MineTra.Revit.Extentions.BIDGUI.UserControls;

namespace MineTra.Revit.Extentions.BIDGUI.CommandsController
{
    /// <summary>
    /// Base of the grid command controllers that work on the elements of the rows.
    /// </summary>
    public class BidDataCommandsController_Elements : BidDataCommandsController
    {
        public BidDataCommandsController_Elements()
        {
        }

        public BidDataCommandsController_Elements(UcBidData bidData) : base(bidData)
        {
        }
    }
}
