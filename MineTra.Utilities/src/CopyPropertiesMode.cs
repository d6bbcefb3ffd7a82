/*
 * Declares three property-copy modes, numbered 0, 1 and 2 in declaration order.
 */
namespace MineTra.Utilities
{
    public enum CopyPropertiesMode
    {
        PropertyName,
        PropertyMatchAttribute,
        PropertyNameAndMathAttribute
    }
}
