using System.Windows.Controls;

namespace MineTra.Wpf.Styles.CustomTemplates.IconButtons
{
    /// <summary>
    /// A small "..." button that opens a file or folder browser.
    /// </summary>
    public class BrowseIconButton : Button
    {
        public BrowseIconButton()
        {
            Content = "...";
            ToolTip = "Browse";
            MinWidth = 24;
        }
    }
}
