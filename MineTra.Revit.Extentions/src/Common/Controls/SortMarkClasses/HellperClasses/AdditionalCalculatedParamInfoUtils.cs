/*
 * Defines three fixed GUID strings that mark placeholder or computed parameter entries, builds the
 * ParamInfo and ParameterInfo items carrying them with translated captions, and recognises those
 * items again by their uid.
 */
using MineTra.BimCore.Models.Parameters;
using MineTra.ElementExtentions;
using MineTra.Revit.Extentions.Utilities;

namespace MineTra.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses
{
    public static class AdditionalCalculatedParamInfoUtils
    {
        public static string ByConfigParamGuid = "6D0E0173-3C21-4896-B996-9FB0F8EF743B";
        public static string CreateSharedParamGuid = "9F2B2CB6-2F4E-4915-B0DB-F47B31083911";
        public static string CalculatedSortMarkParamGuid = "954C61B0-1066-4FE2-89EE-4832D32C8857";

        public static ParamInfo ConstructByConfigurationParamInfo()
        {
            return new ParamInfo(ByConfigParamGuid,
                TranslationUtilities.GetText("globalCaptionParameterByConfiguration", "<Select Predefined Configuration with Parameter>"));
        }

        public static ParamInfo ConstructCreateSharedParamParamInfo()
        {
            return new ParamInfo(CreateSharedParamGuid,
                TranslationUtilities.GetText("globalCaptionCreateNewSharedParameterItem", "<Create New Shared Parameter>"));
        }

        /// <summary>
        /// Same uid and caption as ConstructCreateSharedParamParamInfo, but as a ParameterInfo with
        /// StorageType.None and Virtual set, so it holds no stored value.
        /// </summary>
        public static ParameterInfo ConstructCreateSharedParamParameterInfo()
        {
            return new ParameterInfo(
                TranslationUtilities.GetText("globalCaptionCreateNewSharedParameterItem", "<Create New Shared Parameter>"),
                Autodesk.Revit.DB.StorageType.None)
            {
                Virtual = true,
                Uid = CreateSharedParamGuid
            };
        }

        /// <summary>
        /// Uses the object initializer instead of the two-argument constructor so it can also set
        /// the special source, integer storage and read-only flag.
        /// </summary>
        public static ParamInfo ConstructSortMarkNumberParameterData()
        {
            return new ParamInfo
            {
                Uid = CalculatedSortMarkParamGuid,
                Name = TranslationUtilities.GetText("globalCaptionSortMarkNumber", "Sort Mark Number"),
                Source = BimCore.Enums.ParameterSource.SpecialParameter,
                ParamStorageType = Autodesk.Revit.DB.StorageType.Integer,
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Plain string equality, so the match is case-sensitive: a lowercase form of the same GUID
        /// returns false, as does a null uid.
        /// </summary>
        public static bool IsByConfigParam(this string uid)
        {
            return uid == ByConfigParamGuid;
        }

        public static bool IsCreateSharedParamGuid(this string uid)
        {
            return uid == CreateSharedParamGuid;
        }

        public static bool IsCalculatedSortMarkParamGuid(this string uid)
        {
            return uid == CalculatedSortMarkParamGuid;
        }
    }
}
