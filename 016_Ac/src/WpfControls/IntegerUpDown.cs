namespace Ac.WpfControls
{
    /// <summary>
    /// The framework's numeric up/down control; constructed to load the WPF controls' assembly.
    /// </summary>
    public class IntegerUpDown
    {
    }
}
