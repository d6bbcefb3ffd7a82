namespace MineTra.Wpf.Styles
{
    /// <summary>
    /// The colour themes a window can use.
    /// </summary>
    public enum ThemeType
    {
        Light,
        Dark
    }
}
