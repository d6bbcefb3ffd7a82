namespace MineTra.Revit.Extentions.BID
{
    /// <summary>
    /// Tag of a grouping tree node. Placeholder until the BIM dashboard job lands.
    /// </summary>
    public class BidBrowserTreeViewTag
    {
    }
}
