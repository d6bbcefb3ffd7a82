using Autodesk.Revit.DB;


// ReSharper disable RedundantBaseQualifier

namespace MineTra.ElementUtils.StorageClasses
{
    /// <summary>
    /// First member is none, so a default CNCElementType is none until assigned.
    /// </summary>
    public enum CNCElementType
    {
        none,
        chord,
        web,
        plate,
        hole,
        stud,
        log,
        frameBeam,
        detail,
        panel,
        sheathing
    }

    /// <summary>
    /// Common interface for any curve kind objects
    /// </summary>
    public interface ISerializableCurve
    {
        /// <summary>
        /// Implementations return their geometry as a Revit Curve.
        /// </summary>
        Curve GetCurve();
    }
}
