/*
 * Holds the shared names and settings used across the assembly: configuration file names, element
 * parameter names, rule parameter names and a list that fixes an order of rule names. Everything
 * is const except ShowAdditionalParameters, IsSmartHangers and SmartHangersRulesOrder, which are
 * static and can change at run time for all code that reads them.
 */
namespace MineTra.Revit.Extentions.VB
{
    public class GlobalConstantsIE
    {
        internal const string RulesConfigurationChangesVersion = "1.1";
        internal const string RulesConfigurationFileName = "_RulesConfiguration.xml";
        internal const string RulesConfigurationChangesFileName = "_RulesConfigurationChanges.xml";
        internal const string ElementGroupingRoomNumber = "RoomNumber";
        internal const string RoomPowerParameterName = "Design Heating Load";
        internal const string ElementTypePowerParameterName = "Power";
        internal const string HostID = "HostID";
        internal const string BeamDetailType = "Beam Detail Type";
        internal const string H3 = "H3";
        internal const string ColumnDetailType = "Column Detail Type";
        internal const string DistanceTo_ParameterName = "Distance To";
        internal const string ConnectionRotation_ParameterName = "Connection Rotation";
        /// <summary>
        /// Public, unlike every other member here, so code outside this assembly can reference it.
        /// </summary>
        public const string ConnectionType_RuleParameterName = "ConnectionType";
        internal const string ConnectionType_V_RuleParameterName = "V";
        internal const string ConnectionType_H_RuleParameterName = "H";

        internal const string ConnectionDirection_RuleParameterName = "ConnectionDirection";
        internal const string Connect2Category_RuleParameterName = "Connect2Category";
        internal const string IntersectionCategory_RuleParameterName = "IntersectionCategory";
        internal const string IntersectionFamilyType_RuleParameterName = "IntersectionFamilyType";
        internal const string IntersectionMaxDistance_RuleParameterName = "IntersectionMaxDistance";

        /// <summary>
        /// Being const, these two flags are fixed at build time, unlike the static flags below.
        /// </summary>
        internal const bool AllowVerticalElementsInHorizontalFaceInsert = true;
        internal const bool AllowVerticalElementsInSplit = true;
        internal const string Rule_FieldName = "Rule";
        /// <summary>
        /// Static and mutable, so a change here is seen by every reader in the process.
        /// </summary>
        internal static bool ShowAdditionalParameters = true;

        internal static bool IsSmartHangers = false;
        /// <summary>
        /// Eleven entries: six literal names, then five rule parameter names taken from the
        /// constants above, so renaming one of those constants changes this list too;
        /// IntersectionMaxDistance is not included.
        /// </summary>
        internal static System.Collections.Generic.List<string> SmartHangersRulesOrder = new System.Collections.Generic.List<string>()
        { "LayoutRule","LayoutRuleValue","Justification","SEExtension","SEExtensionOption","Offset"
            ,Revit.Extentions.VB.GlobalConstantsIE.ConnectionType_RuleParameterName
            ,Revit.Extentions.VB.GlobalConstantsIE.ConnectionDirection_RuleParameterName
            ,Revit.Extentions.VB.GlobalConstantsIE.Connect2Category_RuleParameterName
            ,Revit.Extentions.VB.GlobalConstantsIE.IntersectionCategory_RuleParameterName
            ,Revit.Extentions.VB.GlobalConstantsIE.IntersectionFamilyType_RuleParameterName
        };
    }
}
