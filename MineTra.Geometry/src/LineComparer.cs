/*
 * Lets Revit lines serve as keys in hashed collections, with equality decided by LineUtils and
 * hashes built from both endpoints.
 */
using System.Collections.Generic;

namespace MineTra.Geometry
{
    public class LineComparer: IEqualityComparer<Autodesk.Revit.DB.Line>
    {
        public bool Equals(Autodesk.Revit.DB.Line x, Autodesk.Revit.DB.Line y)
        {
            return LineUtils.AreLinesEqual(x, y);
            
        }
        public int GetHashCode(Autodesk.Revit.DB.Line obj)
        {
            try
            {
                // Hashes the joined text of endpoints 0 and 1; if reading them throws, the line's
                // own hash is used instead.
                return (CurveUtils.GetEndPoint(obj, 0) + "" + CurveUtils.GetEndPoint(obj, 1)).GetHashCode();
            }
            catch { }
            return obj.GetHashCode();
        }
    }
}
