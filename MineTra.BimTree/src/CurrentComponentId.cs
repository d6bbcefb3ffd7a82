/*
 * Identifier used to find this software in the package and in error messages.
 */
namespace MineTra.BimTree;

internal class CurrentComponentId
{
    public static string Id = "24D887A3-D47F-4D0E-AE51-2A6657E33E63";
}
