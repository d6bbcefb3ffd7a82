namespace MineTra.Global;

/// <summary>
/// Process-wide items of the add-in. Nothing needs one yet; Core.cs imports the namespace.
/// </summary>
internal static class AddInGlobals
{
}
