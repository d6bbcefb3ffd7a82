/*
 * Two-outcome validation result; Success is zero, so an unset value means Success.
 */
namespace MineTra.Utilities.XMLUtils
{
    public enum ValidationResult
    {
        Success,
        Failed
    }
}
