/*
 * Defines IFC version and space boundary level enums whose members carry localized labels, and a
 * settings class that converts implicitly into Revit's IFCExportOptions. The conversion copies the
 * flags and the level unchanged, casts the version through its integer value, replaces a null view
 * id with InvalidElementId, and sets the mapping file only when one is given.
 */
using Autodesk.Revit.DB;

namespace MineTra.IFCExtentions
{
    /// <summary>
    /// Обертка в аутодесковском классе ниже три класса IfcVersion правда SpaceBoundaries не обернута
    /// </summary>
    public enum IfcVersionWrap
    {
        /// <summary>
        /// Each attribute pairs a resource key with a fallback label. The numbers matter more than
        /// the names: the conversion below casts them straight to IFCVersion, so changing one
        /// changes the version sent to Revit.
        /// </summary>
        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelIFCVersionDefault", "Default")]
        Default = 0,

        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelIFCVersionIFCBCA", "IFC BCA")]
        IFCBCA = 8,

        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelIFCVersionIFC2x2", "IFC 2x2")]
        IFC2x2 = 9,

        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelIFCVersionIFC2x3", "IFC 2x3")]
        IFC2x3 = 10,

        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelIFCVersionIFCCOBIE", "IFC GSA COBIE 2010")]
        IFCCOBIE = 17,

        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelIFCVersionIFC2x3CV2", "IFC 2x3 Coordination View 2.0")]
        IFC2x3CV2 = 21,

        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelIFCVersionIFC4", "IFC 4")]
        IFC4 = 23
    }
    public enum IfcSpaceBoundaryLevel
    {
        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelSpaceBoundaryLevelNone", "None")]
        None = 0,

        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelSpaceBoundaryLevelLeve1", "Level 1")]
        Leve1 = 1,

        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelSpaceBoundaryLevelLeve2", "Level 2")]
        Level2 = 2
    }

    /// <summary>
    /// The IFC export options as the settings give them; converts to Revit's options for
    /// Document.Export.
    /// </summary>
    public class IFCExportOptions
    {
        public bool ExportBaseQuantities { get; set; }
        public string FamilyMappingFile { get; set; }
        public IfcVersionWrap FileVersion { get; set; } = IfcVersionWrap.Default;
        /// <summary>
        /// Kept as an int and passed through unchanged, so nothing here checks it against the
        /// IfcSpaceBoundaryLevel values.
        /// </summary>
        public int SpaceBoundaryLevel { get; set; }
        public bool WallAndColumnSplitting { get; set; }
        /// <summary>
        /// Starts as InvalidElementId. If it is set to null, the conversion still sends
        /// InvalidElementId.
        /// </summary>
        public ElementId FilterViewId { get; set; } = ElementId.InvalidElementId;

        /// <summary>
        /// The version keeps its number, which is the same in IFCVersion.
        /// </summary>
        public static implicit operator Autodesk.Revit.DB.IFCExportOptions(IFCExportOptions options)
        {
            // A null settings object converts to null instead of throwing.
            if (options == null)
                return null;
            // The version goes through int, so for example IFC2x3 = 10 becomes (IFCVersion)10.
            var revitOptions = new Autodesk.Revit.DB.IFCExportOptions
            {
                ExportBaseQuantities = options.ExportBaseQuantities,
                FileVersion = (IFCVersion)(int)options.FileVersion,
                SpaceBoundaryLevel = options.SpaceBoundaryLevel,
                WallAndColumnSplitting = options.WallAndColumnSplitting,
                FilterViewId = options.FilterViewId ?? ElementId.InvalidElementId
            };
            // When the path is null, the assignment is skipped and the Revit object keeps its own
            // default.
            if (options.FamilyMappingFile != null)
                revitOptions.FamilyMappingFile = options.FamilyMappingFile;
            return revitOptions;
        }
    }
}
