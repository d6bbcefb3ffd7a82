using System;
using MineTra.Revit.Extentions.BIDGUI.UserControls;

namespace MineTra.Revit.Extentions.BIDGUI.CommandsController
{
    /// <summary>
    /// Grid commands on the elements of the rows. Placeholder until the BIM dashboard job lands.
    /// </summary>
    public class BidDataCommandsController_Elements : BidDataCommandsController
    {
        public BidDataCommandsController_Elements()
        {
            throw new NotSupportedException();
        }

        public BidDataCommandsController_Elements(UcBidData bidData) : base(bidData)
        {
            throw new NotSupportedException();
        }

        public override void AddCommandsToCommandManager()
        {
            throw new NotSupportedException();
        }

        public override void CreateContextMenuItems()
        {
            throw new NotSupportedException();
        }
    }
}
