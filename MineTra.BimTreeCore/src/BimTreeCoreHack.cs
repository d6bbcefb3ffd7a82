namespace MineTra.BimTreeCore
{
    /// <summary>
    /// Constructed only to load this assembly.
    /// </summary>
    public class BimTreeCoreHack
    {
    }
}
