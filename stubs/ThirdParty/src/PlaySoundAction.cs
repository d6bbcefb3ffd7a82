// Stand-in for the XAML behaviors library (namespace Microsoft.Xaml.Behaviors.Media): called
// members only.
namespace Microsoft.Xaml.Behaviors.Media
{
    /// <summary>
    /// Trigger action that plays a sound; constructed only to load this assembly.
    /// </summary>
    public class PlaySoundAction
    {
    }
}
