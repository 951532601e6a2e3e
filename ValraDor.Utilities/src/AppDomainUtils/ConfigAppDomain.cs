/*
 * Keeps configuration strings as named data slots on the current AppDomain, so that code running
 * in the same domain can share settings such as library paths, component name, help URL, language
 * and sub-product flags. Every setter goes through SetValue and almost every getter through
 * GetValue, which returns the stored object's text or a default and swallows exceptions. As a
 * result, a failed read or write never throws to the caller. The sub-product checks compare slots
 * that InitAppDomain writes, so they return false until those slots hold the expected text.
 */
using System;
using System.Windows.Forms;
using Tallenex.Gui.Controls;
using ValraDor.ProgressBar;

namespace ValraDor.Utilities.AppDomainUtils
{
    public class ConfigAppDomain
    {
        /// <summary>
        /// Reads the slot ending in LibraryPathFull, not the LibraryPath slot that
        /// SetComponentLibaryPath writes, and returns an empty string when it is unset.
        /// </summary>
        public static string GetComponentLibaryPathToMetricOrImperial()
        {
            return GetValue("PelreLiaRevitBidExtentionsF7.LibraryPathFull", "").ToString();
        }

        public static void SetComponentLibaryPath(string path)
        {
            try
            {
                SetValue("PelreLiaRevitBidExtentionsF7.LibraryPath", path);
            }
            catch
            {
                // ignored
            }
        }

        public static string GetComponentLibaryPath()
        {
            return GetValue("PelreLiaRevitBidExtentionsF7.LibraryPath", "").ToString();
        }

        public static void SetComponentLibaryPathDomain(string path)
        {
            try
            {
                SetValue("ValraDor.Domain.LibraryPath", path);
            }
            catch
            {
                // ignored
            }
        }
        /// <summary>
        /// Uses the ValraDor.Domain key, a separate slot from the LibraryPath key above, and falls
        /// back to an empty string on any failure.
        /// </summary>
        public static string GetComponentLibaryPathDomain()
        {
            try
            {
                return GetValue("ValraDor.Domain.LibraryPath", "").ToString();
            }
            catch
            {
                // ignored
            }
            return "";
        }


		/// <summary>
		/// Reads the Tallenex.Domain.DataFolderPath slot. No setter in this class writes it, so a
		/// value shows up only if other code has stored one.
		/// </summary>
		public static string GetComponentDataFolderPathDomain()
		{
			try
			{

                return GetValue("Tallenex.Domain.DataFolderPath", "").ToString();
            }
			catch
			{
				// ignored
			}
			return "";
		}

        /// <summary>
        /// AppDomain.SetData replaces any earlier value under the same name. If the stored value is
        /// null, later GetValue calls return their default, and a failed write is silently ignored.
        /// </summary>
        public static void SetValue(string code, string value)
        {
            try
            {
                AppDomain.CurrentDomain.SetData(code, value);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Returns the ToString of whatever object is stored, so values written by other code as
        /// non-strings still come back as text. For example, GetValue("X", "") with nothing stored
        /// returns "".
        /// </summary>
        public static string GetValue(string code,string defaulValue)
        {
            try
            {
                var data = AppDomain.CurrentDomain.GetData(code);
                if (data != null)
                {
                    return data.ToString();
                }

                return defaulValue;
            }
            catch
            {
                // ignored
            }

            return defaulValue;
        }

        /// <summary>
        /// Автодокументация?
        /// </summary>
        public static bool IsSmartDocumentation()
        {
            // The comparison is exact and case-sensitive: "DOCUMENTATION" in either sub-product
            // slot gives true, while "Documentation" does not.
            if (GetValue("ApplicationData_SubProductF7", "") == "DOCUMENTATION")
            {
                return true;
            }
            if (GetValue("ApplicationData_SubProductF7CLT", "") == "DOCUMENTATION")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Каркас из деревянных конструкций (CLT или OAK)
        /// </summary>
        public static bool IsWoodFramingClt()
        {
            // Only the main sub-product slot is checked here. A value of "CLT" or "OAK" gives
            // true, and any other value, including empty, gives false.
            if (GetValue("ApplicationData_SubProductF7", "") == "CLT" || GetValue("ApplicationData_SubProductF7", "") == "OAK")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Дерявянный или смарт
        /// </summary>
        public static bool IsWoodFramingCltOrSmartDocumentation()
        {
            // This is just the OR of the two checks; because neither has side effects, their order
            // does not change the result.
            if (IsWoodFramingClt())
            {
                return true;
            }

            if (IsSmartDocumentation())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the language, help URL, product and sub-product slots, hides the progress cancel
        /// button and clears ActiveFunction, in that order. If HideCancelButton throws, the
        /// exception is swallowed and ActiveFunction is not reset.
        /// </summary>
        public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductF7, string ApplicationData_SubProductF7, string HelpURL)
        {
            try
            {
                SetValue("PelreLiaRevitBidExtentionsF7.LocalizationLanguage", LocalizationLanguage);
                SetValue("PelreLiaRevitBidExtentionsF7.HelpURL", HelpURL);
                SetValue("ApplicationData_ProductF7", ApplicationData_ProductF7);
                SetValue("ApplicationData_SubProductF7", ApplicationData_SubProductF7);
                Progress.HideCancelButton();

                SetValue("PelreLiaRevitBidExtentionsF7.ActiveFunction", "");
            }
            catch (Exception e)
            {
                // ignored
            }
        }

        public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductF7, string ApplicationData_SubProductF7, string HelpURL,string ComponentDisplayName)
        {

            // Sets the display name even when the base initialisation failed, because that method
            // swallows its own exceptions.
            InitAppDomain(LocalizationLanguage, ApplicationData_ProductF7, ApplicationData_SubProductF7, HelpURL);
            SetComponentDisplayName(ComponentDisplayName);
        }

        public static void SetComponentDisplayName(string ComponentDisplayName)
        {

            SetValue("PelreLiaRevitBidExtentionsF7.ComponentDisplayName", ComponentDisplayName);
        }

        public static void SetComponentName(string componentName)
        {

            SetValue("PelreLiaRevitBidExtentionsF7.ComponentName", componentName);
        }

        public static string GetComponentDisplayName()
        {
            return GetValue("PelreLiaRevitBidExtentionsF7.ComponentDisplayName", "").ToString();
        }

        public static void SetActiveFunction(string value)
        {
            SetValue("PelreLiaRevitBidExtentionsF7.ActiveFunction", value);
        }

        public static string GetActiveFunction()
        {
            return GetValue("PelreLiaRevitBidExtentionsF7.ActiveFunction", "").ToString();
        }

        public static string GetComponentName()
        {
            // When no component name has been stored, this returns "tools4revit".
            return GetValue("PelreLiaRevitBidExtentionsF7.ComponentName", "tools4revit").ToString();
        }

        public static void SetDisplayVersion(string displayVersion)
        {
            SetValue("PelreLiaRevitBidExtentionsF7.DisplayVersion", displayVersion);
        }

        public static string GetDisplayVersion()
        {
            return GetValue("PelreLiaRevitBidExtentionsF7.DisplayVersion", "").ToString();
        }


        public static void SetComponentProgramDataForlder(string programDataForlder)
        {
            SetValue("PelreLiaRevitBidExtentionsF7.ProgramDataForlder", programDataForlder);
        }


        public static string GetComponentProgramDataForlder()
        {
            return GetValue("PelreLiaRevitBidExtentionsF7.ProgramDataForlder", "").ToString();
        }



        /// <summary>
        /// Opens whatever the help URL slot holds. Any exception from reading or opening the link
        /// is swallowed, so a bad URL fails silently.
        /// </summary>
        public static void ShowHelp()
        {
            try
            {
                var url = GetHelpUrl();
                if (url != null)
                {
                    HttpLinkLauncher.OpenLink(url);
                }
            }
            catch (Exception e)
            {
                // ignored
            }
        }


        public static string GetHelpUrl(string defaultValue = "")
        {
            return GetValue("PelreLiaRevitBidExtentionsF7.HelpURL", defaultValue);
        }

        public static void SetComponentLibraryUnitType(string unitType)
        {
            try
            {
                SetValue("Tallenex.RevitTRME.Extentions.LibraryUnitType", unitType);
            }
            catch
            {
                // ignored
            }
        }

        public static string GetComponentLibraryUnitType()
        {
            try
            {
                return GetValue("Tallenex.RevitTRME.Extentions.LibraryUnitType", "");
            }
            catch
            {
                // ignored
            }

            return "";
        }

        /// <summary>
        /// Builds the slot name from the component's "AppGuid" parameter value plus "HelpUrl"; for
        /// example, AppGuid "abc" reads the slot "abcHelpUrl". It returns an empty string when the
        /// parameter is missing or blank, when the slot is blank, or when any exception occurs,
        /// such as a null component.
        /// </summary>
        public static string GetHelpAdress(Tallenex.Products.Component component)
        {
            try
            {
                var appGuid = component.Parameters.Find(x => x.Key == "AppGuid");
                if (appGuid != null)
                {
                    if (!String.IsNullOrWhiteSpace(appGuid.Value))
                    {
                        var url = GetValue(appGuid.Value + "HelpUrl", "");
                        if (!String.IsNullOrWhiteSpace(url))
                        {
                            return url;
                        }

                    }

                }
            }
            catch
            {
                // ignored
            }

            return string.Empty;
        }

        /// <summary>
        /// This is a mutable public static field. Changing it redirects both SetDesiredLanguage and
        /// GetDesiredLanguage to another slot.
        /// </summary>
        public static string DesiredLanguageDomainKey = "SmartDockDesiredLanguage";

        public static void SetDesiredLanguage(string twoLetterIsoLanguage)
        {
            // Null, empty or whitespace input is stored as "en", so a later read never returns a
            // blank language that was written through this method.
            if (string.IsNullOrWhiteSpace(twoLetterIsoLanguage))
            {
                twoLetterIsoLanguage = "en";
            }

            SetValue(DesiredLanguageDomainKey, twoLetterIsoLanguage);
        }

        public static string GetDesiredLanguage(string defaultValue = "en")
        {
            return GetValue(DesiredLanguageDomainKey, defaultValue);
        }

        /// <summary>
        /// The public static field holds the name of the slot that GetPanelNameBySmartDock reads.
        /// </summary>
        public static string SmartDockVendorPanelNameDomainKey = "SmartDockVendorPanelName";

        public static string SmartDockVendorDomainKey = "SmartDockVendorDomainValue";

        public static string GetDockVendorDomainValue(string defaultValue)
        {
            return GetValue(SmartDockVendorDomainKey, defaultValue);
        }

        public static string GetPanelNameBySmartDock()
        {
            // When the slot is unset, this returns "TOOLS 4 BIM".
            return GetValue(SmartDockVendorPanelNameDomainKey, "TOOLS 4 BIM");
        }
	}
}
