namespace MineTra.Revit.Extentions.BIDGUI.Forms
{
    /// <summary>
    /// What a FormBidData is opened as.
    /// </summary>
    public enum FormDialogType
    {
        Dashboard
    }
}
