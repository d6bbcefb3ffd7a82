/*
 * Stores and reads the add-ins' string settings as named slots of the current AppDomain's data.
 * Every typed getter and setter wraps one SetValue and GetValue pair, and both swallow errors.
 * SetValue drops a failed write without reporting it, and GetValue returns the caller's default
 * when a key is unset or reading fails. Until InitAppDomain has stored the product and sub-product
 * names, ApplicationData and the mode checks here see only their defaults. The mode checks compare
 * the stored sub-product value against fixed names, and ApplicationData uses them to pick a
 * different folder key.
 */
using Ac.Mui;
using Ac.Products;

using MineTra.Utilities.ColorUtilities;
using MineTra.Utilities.WebUtils;

using System;

namespace MineTra.Utilities.AppDomainUtils
{
    /// <summary>
    /// Settings are stored as AppDomain data, so every add-in loaded into the same AppDomain of the
    /// host process shares them. Values last only for the life of the process.
    /// </summary>
    public class ConfigAppDomain
    {
        /// <summary>
        /// Key shared by SetDesiredLanguage and GetDesiredLanguage, so both always address the same
        /// slot.
        /// </summary>
        public static string DesiredLanguageDomainKey = "SmartDockDesiredLanguage";
        /// <summary>
        /// Read by GetPanelNameBySmartDock; no method in this class writes this key.
        /// </summary>
        public static string SmartDockVendorPanelNameDomainKey = "SmartDockVendorPanelName";
        /// <summary>
        /// Read by GetDockVendorDomainValue; no method in this class writes this key either.
        /// </summary>
        public static string SmartDockVendorDomainKey = "SmartDockVendorDomainValue";
        /// <summary>
        /// Reads the LibraryPathFull key, which no setter in this class writes.
        /// </summary>
        public static string GetComponentLibaryPathToMetricOrImperial()
        {
            return GetValue("PelreLiaRevitBidExtentionsE1.LibraryPathFull", "");
        }

        /// <summary>
        /// Writes the LibraryPath key read by GetComponentLibaryPath, not the LibraryPathFull key
        /// read above.
        /// </summary>
        public static void SetComponentLibaryPath(string path)
        {
            try
            {
                SetValue("PelreLiaRevitBidExtentionsE1.LibraryPath", path);
            }
            catch { }
        }

        public static string GetComponentLibaryPath()
        {
            return GetValue("PelreLiaRevitBidExtentionsE1.LibraryPath", "");
        }

        /// <summary>
        /// Uses a separate key from the PelreLiaRevitBidExtentionsE1 library path;
        /// GetComponentLibaryPathDomain reads it back.
        /// </summary>
        public static void SetComponentLibaryPathDomain(string path)
        {
            try
            {
                SetValue("MineTra.Domain.LibraryPath", path);
            }
            catch { }
        }

        public static string GetComponentLibaryPathDomain()
        {
            try
            {
                return GetValue("MineTra.Domain.LibraryPath", "");
            }
            catch { }
            return "";
        }

        /// <summary>
        /// No setter in this class writes this key, so it reads as empty unless other code stores
        /// it.
        /// </summary>
        public static string GetComponentDataFolderPathDomain()
        {
            try
            {
                return GetValue("Ac.Domain.DataFolderPath", "");
            }
            catch { }
            return "";
        }

        /// <summary>
        /// The value goes in as given. Storing null makes later GetValue calls return their
        /// default, which acts like clearing the key.
        /// </summary>
        public static void SetValue(string code, string value)
        {
            try
            {
                AppDomain.CurrentDomain.SetData(code, value);
            }
            catch { }
        }

        /// <summary>
        /// The stored object is returned through ToString. A missing key or any exception gives the
        /// default.
        /// </summary>
        public static string GetValue(string code, string defaulValue)
        {
            try
            {
                // GetData returns null for a key that was never set, and that null is what routes
                // an unset key to the default.
                var value = AppDomain.CurrentDomain.GetData(code);
                if (value != null)
                    return value.ToString();
                else
                    return defaulValue;
            }
            catch { }
            return defaulValue;
        }

        public static bool IsSmartDocumentation()
        {
            // The comparison is exact and case-sensitive on the sub-product value, or on the
            // CLT-specific key.
            if (GetValue("ApplicationData_SubProductE1", "") == "DOCUMENTATION")
                return true;
            if (GetValue("ApplicationData_SubProductE1CLT", "") == "DOCUMENTATION")
                return true;
            return false;

        }
        public static bool IsWoodFramingClt()
        {
            // Only the ApplicationData_SubProductE1 key is checked here, not the CLT-specific key
            // used by IsSmartDocumentation. The match is exact, so "clt" does not count.
            if (GetValue("ApplicationData_SubProductE1", "") == "CLT" || GetValue("ApplicationData_SubProductE1", "") == "OAK")
                return true;

            return false;
        }

        public static bool IsWoodFramingCltOrSmartDocumentation()
        {
            // Either check being true is enough. ApplicationData.GetFileName uses this result to
            // switch to the StaticFolder key.
            if (IsWoodFramingClt())
                return true;
            if (IsSmartDocumentation())
                return true;
            return false;
        }

        /// <summary>
        /// Resets the active function to empty so no function is reported active after
        /// initialisation. Any failure, including one from the progress bar, stops the remaining
        /// steps without being reported.
        /// </summary>
        public static void InitAppDomain(string LocalizationLanguage,
            string ApplicationData_ProductE1, string ApplicationData_SubProductE1, string HelpURL)
        {
            try
            {
                SetValue("PelreLiaRevitBidExtentionsE1.LocalizationLanguage", LocalizationLanguage);
                SetValue("PelreLiaRevitBidExtentionsE1.HelpURL", HelpURL);
                SetValue("ApplicationData_ProductE1", ApplicationData_ProductE1);
                SetValue("ApplicationData_SubProductE1", ApplicationData_SubProductE1);
                // The four values above are stored before this call, so they survive a failure
                // here. Only the ActiveFunction reset is then skipped.
                ProgressBar.Progress.HideCancelButton();
                ConfigAppDomain.SetValue("PelreLiaRevitBidExtentionsE1.ActiveFunction", "");
            }
            catch (Exception)
            {
            }
        }
        public static void InitAppDomain(string LocalizationLanguage,
            string ApplicationData_ProductE1,
            string ApplicationData_SubProductE1,
            string HelpURL,
            string ComponentDisplayName)
        {
            // The inner overload catches its own errors, so the display name is stored even when
            // initialisation failed part way.
            InitAppDomain(LocalizationLanguage,
            ApplicationData_ProductE1,
            ApplicationData_SubProductE1, HelpURL);
            SetComponentDisplayName(ComponentDisplayName);
        }

        public static void SetComponentDisplayName(string ComponentDisplayName)
        {
            ConfigAppDomain.SetValue("PelreLiaRevitBidExtentionsE1.ComponentDisplayName", ComponentDisplayName);
        }

        public static void SetComponentName(string componentName)
        {
            ConfigAppDomain.SetValue("PelreLiaRevitBidExtentionsE1.ComponentName", componentName);
        }

        public static string GetComponentDisplayName()
        {
            return GetValue("PelreLiaRevitBidExtentionsE1.ComponentDisplayName", "");
        }
        public static void SetDesiredLanguage(string twoLetterIsoLanguage)
        {
            // Null or blank input is stored as "en", so readers never get an empty language.
            if (string.IsNullOrWhiteSpace(twoLetterIsoLanguage))
            {
                twoLetterIsoLanguage = "en";
            }
            ConfigAppDomain.SetValue(DesiredLanguageDomainKey, twoLetterIsoLanguage);

        }

        /// <summary>
        /// Writes the same key that InitAppDomain resets to empty.
        /// </summary>
        public static void SetActiveFunction(string value)
        {
            ConfigAppDomain.SetValue("PelreLiaRevitBidExtentionsE1.ActiveFunction", value);
        }

        public static string GetActiveFunction()
        {
            return ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsE1.ActiveFunction", "");
        }

        /// <summary>
        /// The default applies only before SetDesiredLanguage has run, since that setter never
        /// stores an empty value.
        /// </summary>
        public static string GetDesiredLanguage(string defaultValue = "en")
        {
            return GetValue(DesiredLanguageDomainKey, defaultValue);
        }
        public static string GetComponentName()
        {
            // With no component name stored, the fixed default name is returned instead of an
            // empty string.
            return ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsE1.ComponentName", "tools4revit");
        }

        public static void SetDisplayVersion(string displayVersion)
        {
            ConfigAppDomain.SetValue("PelreLiaRevitBidExtentionsE1.DisplayVersion", displayVersion);
        }

        public static string GetDisplayVersion()
        {
            return ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsE1.DisplayVersion", "");
        }

        public static void SetComponentProgramDataForlder(string programDataForlder)
        {
            ConfigAppDomain.SetValue("PelreLiaRevitBidExtentionsE1.ProgramDataForlder", programDataForlder);
        }

        public static string GetComponentProgramDataForlder()
        {
            return ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsE1.ProgramDataForlder", "");
        }

        public static void ShowHelp()
        {
            try
            {
                string helpUrl = GetHelpUrl();
                // GetHelpUrl defaults to an empty string, not null, so an unset URL is still
                // passed to OpenLink. Any error there is swallowed.
                if (helpUrl != null)
                    HttpLinkLauncher.OpenLink(helpUrl);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns the URL stored by InitAppDomain; before that, defaultValue is returned.
        /// </summary>
        public static string GetHelpUrl(string defaultValue = "")
        {
            return GetValue("PelreLiaRevitBidExtentionsE1.HelpURL", defaultValue);
        }

        public static void SetComponentLibraryUnitType(string unitType)
        {
            try
            {
                ConfigAppDomain.SetValue("Ac.RevitTRME.Extentions.LibraryUnitType", unitType);
            }
            catch { }
        }

        public static string GetComponentLibraryUnitType()
        {
            try
            {
                return ConfigAppDomain.GetValue("Ac.RevitTRME.Extentions.LibraryUnitType", "");
            }
            catch { }
            return "";
        }

        public static string GetHelpAdress(Ac.Products.Component component)
        {
            try
            {
                // The help URL is stored per app under a key of the component's AppGuid value plus
                // "HelpUrl". Empty is returned when either part is missing.
                var guid = component.Parameters.Find(x => x.Key == "AppGuid");
                if (guid != null && !string.IsNullOrWhiteSpace(guid.Value))
                {
                    string url = GetValue(guid.Value + "HelpUrl", "");
                    if (!string.IsNullOrWhiteSpace(url))
                        return url;
                }

            }
            catch
            {

            }

            return string.Empty;
        }

        public static string GetDockVendorDomainValue(string defaultValue)
        {
            return GetValue(SmartDockVendorDomainKey, defaultValue);
        }

        public static string GetPanelNameBySmartDock()
        {
            // The fixed panel name is returned only while the panel-name key has not been set.
            return ConfigAppDomain.GetValue(SmartDockVendorPanelNameDomainKey, "TOOLS 4 BIM");
        }
    }
}
