namespace MineTra.Revit.Extentions.BID
{
    /// <summary>
    /// Tag of a grouping tree node: the grouping field and the value its elements share.
    /// </summary>
    public class BidBrowserTreeViewTag
    {
        public BidBrowserTreeViewTag(string fieldName, string value)
        {
            FieldName = fieldName;
            Value = value;
        }

        public string FieldName { get; }
        public string Value { get; }
    }
}
