using Autodesk.Revit.DB;

namespace MineTra.Utilities.Extensions
{
    /// <summary>
    /// Conversions between element ids and their raw values.
    /// </summary>
    public static class ElementIdExtensions
    {
        /// <summary>
        /// The raw value of the id.
        /// </summary>
        public static long IntOrLong(this ElementId id)
        {
            return id.Value;
        }

        /// <summary>
        /// The element id with the raw value.
        /// </summary>
        public static ElementId Wrap(this long id)
        {
            return new ElementId(id);
        }
    }
}
