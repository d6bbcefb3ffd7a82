namespace MineTra.HelpWindow.ToolTipModlessWindow
{
    /// <summary>
    /// One entry of the modeless help tooltip window; constructed to load the help window's assembly.
    /// </summary>
    public class HelpItem
    {
    }
}
