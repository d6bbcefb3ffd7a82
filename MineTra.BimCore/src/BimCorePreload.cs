namespace MineTra.BimCore
{
    /// <summary>
    /// Constructed only to load this assembly.
    /// </summary>
    public class BimCorePreload
    {
    }
}
