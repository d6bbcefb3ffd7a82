using Autodesk.Revit.DB;

namespace MineTra.IFCExtentions
{
    /// <summary>
    /// Обертка в аутодесковском классе ниже три класса IfcVersion правда SpaceBoundaries не обернута
    /// </summary>
    public enum IfcVersionWrap
    {
        /// <summary>
        /// The numbers match Revit's IFCVersion values and are not consecutive, so a value can be
        /// cast straight to that type; renumbering or adding a member with a free number breaks
        /// that cast.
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
    /// <summary>
    /// Numbers 0 to 2 give the boundary level, from none to Level 2, and are ordered so a larger
    /// number means more detailed boundaries.
    /// </summary>
    public enum IfcSpaceBoundaryLevel
    {
        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelSpaceBoundaryLevelNone", "None")]
        None = 0,

        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelSpaceBoundaryLevelLeve1", "Level 1")]
        Leve1 = 1,

        /// <summary>
        /// The label key is looked up as written, so it must stay equal to the resource key even
        /// where it differs from the member name.
        /// </summary>
        [MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.Localized("labelSpaceBoundaryLevelLeve2", "Level 2")]
        Level2 = 2
    }
}
