namespace MineTra.Wpf.Extensions
{
    /// <summary>
    /// Constructed only to load the WPF extensions (commands, markup helpers).
    /// </summary>
    public class WpfStylesPreload
    {
    }
}
