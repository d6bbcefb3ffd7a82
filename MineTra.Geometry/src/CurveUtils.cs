using Autodesk.Revit.DB;

namespace MineTra.Geometry
{
    /// <summary>
    /// Helpers for curves.
    /// </summary>
    public static class CurveUtils
    {
        /// <summary>
        /// The start (0) or end (1) point of a bound curve; other indexes throw as Revit does.
        /// </summary>
        public static XYZ GetEndPoint(Curve curve, int index)
        {
            return curve.GetEndPoint(index);
        }
    }
}
