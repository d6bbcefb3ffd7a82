/*
 * Declares shared enums for layer, rebar orientation and roof beam kinds, and a field-only struct
 * holding the vectors, plane and offsets used when shifting a dimension line.
 */
using Autodesk.Revit.DB;


namespace MineTra.ElementUtils
{
    public enum LayerType
    {
        Undifiend,
        Top,
        Bottom,
        Interior,
        Exterior,
        Side
    }

    public enum RebarOrientation
    {
        Horizontal,
        Vertical,
        None
    }

    /// <summary>
    /// Each kind is a distinct bit, so kinds combine with bitwise OR: Hip | Valley is 6, and
    /// Undefined (0) has no bits set.
    /// </summary>
    [System.Flags]
    public enum RoofBeamType
    {
        Undefined = 0,
        Rafter = 1,
        Hip = 2,
        Valley = 4,
        Ridge = 8,
        Trimer = 16,
        Girder = 32,
        Sleeper = 64
    }

    public struct ShiftDimensionLineItem
    {    
        public XYZ _dimVec;
        public Plane _dimPlane;
        public XYZ _elementToDimVec;

        public XYZ _shiftVec;    
        
        public double _distanceToShift;

        public double _realOffset;
        public double _neededOffset;
    }
}
