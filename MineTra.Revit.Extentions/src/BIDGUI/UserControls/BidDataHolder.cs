using System.Collections.Generic;
using MineTra.ElementExtentions;

namespace MineTra.Revit.Extentions.BIDGUI.UserControls
{
    /// <summary>
    /// The parameters a UcBidData shows as columns.
    /// </summary>
    public class BidDataHolder
    {
        public List<ParameterInfo> SelectedParameters = new List<ParameterInfo>();
    }
}
