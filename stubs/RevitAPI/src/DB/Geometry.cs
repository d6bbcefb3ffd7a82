// Part of the plain in-memory stand-in of the Revit API (called members only).
using System;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    /// <summary>A point or vector (feet).</summary>
    [Serializable]
    public partial class XYZ
    {
        public static XYZ BasisX { get; } = new XYZ(1, 0, 0);
        public static XYZ BasisY { get; } = new XYZ(0, 1, 0);
        public static XYZ BasisZ { get; } = new XYZ(0, 0, 1);

        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        internal double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public XYZ Normalize() { var l = Length; return l == 0 ? this : this / l; }
        public bool IsAlmostEqualTo(XYZ o) => IsAlmostEqualTo(o, 1e-9);
        public bool IsAlmostEqualTo(XYZ o, double tolerance) => (this - o).Length <= tolerance;

        public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static XYZ operator -(XYZ a, XYZ b) => new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static XYZ operator -(XYZ a) => new XYZ(-a.X, -a.Y, -a.Z);
        public static XYZ operator /(XYZ a, double f) => new XYZ(a.X / f, a.Y / f, a.Z / f);

        internal static XYZ RotateAboutZ(XYZ p, double angle) =>
            new XYZ(p.X * Math.Cos(angle) - p.Y * Math.Sin(angle), p.X * Math.Sin(angle) + p.Y * Math.Cos(angle), p.Z);

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F9}, {1:F9}, {2:F9})", X, Y, Z);
    }

    /// <summary>A bounded curve between two end points.</summary>
    public abstract partial class Curve
    {
        public abstract XYZ GetEndPoint(int index);
    }

    /// <summary>A straight bound line.</summary>
    public partial class Line : Curve
    {
        readonly XYZ start, end;
        Line(XYZ start, XYZ end) { this.start = start; this.end = end; }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            // The stub rejects only end points that lie within 1e-6 ft of each other, and it
            // throws a plain ArgumentException. Revit rejects any line shorter than the
            // application's short-curve tolerance, which is about 1/256 ft.
            if (endpoint1.IsAlmostEqualTo(endpoint2, 1e-6)) throw new ArgumentException("The points are too close to each other.");
            return new Line(endpoint1, endpoint2);
        }

        public override XYZ GetEndPoint(int index) =>
            index == 0 ? start : index == 1 ? end : throw new ArgumentOutOfRangeException(nameof(index));
        public XYZ Origin => start;
        public XYZ Direction => (end - start).Normalize();
    }

    /// <summary>A plane by origin and normal (the stand-in keeps neither: nothing reads them).</summary>
    public partial class Plane
    {
        Plane() { }
        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin) => new Plane();
    }
}
