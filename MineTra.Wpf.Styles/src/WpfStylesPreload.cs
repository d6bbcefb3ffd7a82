namespace MineTra.Wpf.Styles
{
    /// <summary>
    /// Constructed only to load this assembly (its styles and templates).
    /// </summary>
    public class WpfStylesPreload
    {
    }
}
