namespace MineTra.TreeListViewControl.TreeListViewCustom
{
    /// <summary>
    /// Text-changed behaviour of the tree list view; constructed to load the control's assembly.
    /// </summary>
    public class TextChangedBehavior
    {
    }
}
