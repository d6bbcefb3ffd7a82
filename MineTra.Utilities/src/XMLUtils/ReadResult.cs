/*
 * Two-outcome read result; Success is zero, so an unset value reads as Success.
 */
namespace MineTra.Utilities.XMLUtils 
{
    public enum ReadResult 
    {
        Success,
        Failed
    }
}
