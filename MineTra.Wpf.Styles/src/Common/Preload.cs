namespace MineTra.Wpf.Common
{
    /// <summary>
    /// Constructed only to load the common WPF resources.
    /// </summary>
    public class Preload
    {
    }
}
