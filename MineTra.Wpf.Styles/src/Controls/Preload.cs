namespace MineTra.Wpf.Controls
{
    /// <summary>
    /// Constructed only to load the WPF controls.
    /// </summary>
    public class Preload
    {
    }
}
