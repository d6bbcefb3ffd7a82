using Autodesk.Revit.DB;

namespace MineTra.Geometry
{
    /// <summary>
    /// Comparisons of lines.
    /// </summary>
    public static class LineUtils
    {
        /// <summary>
        /// True when both lines have the same start and the same end point (within Revit's
        /// tolerance). A reversed line is a different line; two nulls are equal.
        /// </summary>
        public static bool AreLinesEqual(Line line1, Line line2)
        {
            if (line1 == null || line2 == null)
            {
                return line1 == null && line2 == null;
            }
            return CurveUtils.GetEndPoint(line1, 0).IsAlmostEqualTo(CurveUtils.GetEndPoint(line2, 0))
                && CurveUtils.GetEndPoint(line1, 1).IsAlmostEqualTo(CurveUtils.GetEndPoint(line2, 1));
        }
    }
}
