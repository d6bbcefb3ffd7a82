namespace MineTra.Wpf.Styles
{
    /// <summary>
    /// The resources shared by every theme.
    /// </summary>
    public class CommonTheme : IThemeResources
    {
    }
}
