/*
 * Switches the app's colour scheme among nine named themes by writing the same eight colour keys
 * into Application.Current.Resources. ChangeTheme is the only public entry point. It matches the
 * requested name and calls the matching private Enable method only when that name differs from
 * CurrentTheme. It then records the new name and asks the main page to refresh its background.
 * Each Enable method first saves the name through ConfigurationController under the "theme" key
 * and then overwrites all eight keys, so no colour from a previous theme survives a switch. Errors
 * are reported to AppCenterController and logged, never rethrown.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.Controllers
{
    /// <summary>
    /// Static, so CurrentTheme is a single value shared by the whole app. It starts null, so the
    /// first ChangeTheme call with any known name always applies colours.
    /// </summary>
    public static class ThemesController
    {
        /// <summary>
        /// Class tag passed as the first argument of every debug log call in this class.
        /// </summary>
        const string mc = "ThemesController.cs";

        /// <summary>string _current_theme</summary>
        static string _current_theme;
        /// <summary>string CurrentTheme</summary>
        public static string CurrentTheme { get => _current_theme; set => _current_theme = value; }

        /// <summary>ChangeTheme(string theme)</summary>
        public static void ChangeTheme(string theme)
        {
            // Debug
            string mt = "ChangeTheme";
            // Everything, including the background refresh, sits in one try block. If applying
            // colours throws, ModernBackgroundManager is skipped and the error is only reported.
            try
            {
                DebugController.PrintToConsole(mc, mt, "INFOS", "BEGIN");
                // The requested name is logged before any check, so null or unknown requests still
                // show up in the debug output.
                DebugController.PrintToConsole(mc, mt, "INFOS", "theme", theme);

                // A null theme, or a name that matches no case below, changes no resources but
                // still falls through to the background refresh.
                if (theme != null)
                {
                    // Matching is exact and case-sensitive, so "Dark" hits no case. Each case
                    // first compares with CurrentTheme, so asking for the active theme again
                    // neither rewrites the resources nor saves the setting again.
                    switch (theme)
                    {
                        // CurrentTheme is assigned only after the Enable call returns. If Enable
                        // throws, the name is not recorded and a later call with the same name
                        // tries again. Assigning CurrentTheme directly from outside skips this
                        // path and leaves the colours unchanged.
                        case "modern": if (CurrentTheme != "modern") { EnableThemeModern(); CurrentTheme = "modern"; } break;
                        case "dark": if (CurrentTheme != "dark") { EnableThemeDark(); CurrentTheme = "dark"; } break;
                        case "light": if (CurrentTheme != "light") { EnableThemeLight(); CurrentTheme = "light"; } break;
                        case "old": if (CurrentTheme != "old") { EnableThemeOld(); CurrentTheme = "old"; } break;
                        case "orange": if (CurrentTheme != "orange") { EnableThemeOrange(); CurrentTheme = "orange"; } break;
                        case "industrial": if (CurrentTheme != "industrial") { EnableThemeIndustrial(); CurrentTheme = "industrial"; } break;
                        case "brownie": if (CurrentTheme != "brownie") { EnableThemeBrownie(); CurrentTheme = "brownie"; } break;
                        case "sugar": if (CurrentTheme != "sugar") { EnableThemeSugar(); CurrentTheme = "sugar"; } break;
                        case "playa": if (CurrentTheme != "playa") { EnableThemePlaya(); CurrentTheme = "playa"; } break;
                    }
                }

                // Runs on every call, whether or not the theme changed, so the main page's
                // background is re-evaluated after each request. MainWifiController.MainPage must
                // already exist; if it does not, the resulting exception lands in the catch below.
                MainWifiController.MainPage.ModernBackgroundManager();
                DebugController.PrintToConsole(mc, mt, "INFOS", "ModernBackgroundManager");
            }
            catch (Exception ex)
            {
                // The exception is handed to AppCenterController and written to the debug log; the
                // caller never sees it.
                AppCenterController.SendInformationToAppCenterAsync(ex);
                DebugController.PrintToConsole(mc, mt, "CATCH", "e.Message", ex.Message);
            }
        }

        /// <summary>Modern</summary>
        static void EnableThemeModern()
        {
            // Save Theme in properties
            ConfigurationController.SetProperties("theme", "modern");

            // Modern
            Application.Current.Resources["zallazoColorBackground"] = Color.Transparent;
            // Modern is the only theme whose background key is transparent; every other theme sets
            // a six-digit hex colour, which FromHex makes fully opaque. The cell colour here is
            // built with FromRgba rather than a hex string.
            Application.Current.Resources["zallazoColorCell"] = Color.FromRgba(127, 127, 127, 0.1);
            Application.Current.Resources["zallazoColorSelected"] = Color.Green;
            Application.Current.Resources["zallazoColorAlerts"] = Color.White;
            Application.Current.Resources["zallazoTitle"] = Color.White;
            Application.Current.Resources["zallazoColorPicker"] = Color.White;
            Application.Current.Resources["zallazoColorWeather"] = Color.White;
            Application.Current.Resources["zallazoTextTimeslots"] = Color.White;
        }

        /// <summary>Dark</summary>
        static void EnableThemeDark()
        {
            // Save Theme in properties
            ConfigurationController.SetProperties("theme", "dark");

            // Dark
            Application.Current.Resources["zallazoColorBackground"] = Color.FromHex("1b2836");
            // Views that reference these keys as dynamic resources pick up the new values as soon
            // as they are written. The order of the eight assignments does not matter, since each
            // writes a separate key.
            Application.Current.Resources["zallazoColorCell"] = Color.FromHex("314660");
            Application.Current.Resources["zallazoColorSelected"] = Color.FromHex("267f00");
            Application.Current.Resources["zallazoColorAlerts"] = Color.White;
            Application.Current.Resources["zallazoTitle"] = Color.White;
            Application.Current.Resources["zallazoColorPicker"] = Color.White;
            Application.Current.Resources["zallazoColorWeather"] = Color.FromHex("8899a6");
            Application.Current.Resources["zallazoTextTimeslots"] = Color.FromHex("8899a6");
        }

        /// <summary>Light</summary>
        static void EnableThemeLight()
        {
            // Save Theme in properties
            ConfigurationController.SetProperties("theme", "light");

            // Light
            Application.Current.Resources["zallazoColorBackground"] = Color.FromHex("f0f0f0");
            // FromHex accepts these strings without a leading '#'. Light uses one value for
            // alerts, title and picker, and another value shared by weather and time-slot text.
            Application.Current.Resources["zallazoColorCell"] = Color.FromHex("CFD8DC");
            Application.Current.Resources["zallazoColorSelected"] = Color.FromHex("37a741");
            Application.Current.Resources["zallazoColorAlerts"] = Color.FromHex("455A64");
            Application.Current.Resources["zallazoTitle"] = Color.FromHex("455A64");
            Application.Current.Resources["zallazoColorPicker"] = Color.FromHex("455A64");
            Application.Current.Resources["zallazoColorWeather"] = Color.FromHex("78909C");
            Application.Current.Resources["zallazoTextTimeslots"] = Color.FromHex("78909C");
        }

        /// <summary>Old but gold</summary>
        static void EnableThemeOld()
        {
            // Save Theme in properties
            ConfigurationController.SetProperties("theme", "old");

            // Old
            Application.Current.Resources["zallazoColorBackground"] = Color.FromHex("36657f");
            // Old keeps alerts, title and picker white and gives weather and time-slot text one
            // shared colour, the same pattern as Dark.
            Application.Current.Resources["zallazoColorCell"] = Color.FromHex("64b0bb");
            Application.Current.Resources["zallazoColorSelected"] = Color.FromHex("00CC00");
            Application.Current.Resources["zallazoColorAlerts"] = Color.White;
            Application.Current.Resources["zallazoTitle"] = Color.White;
            Application.Current.Resources["zallazoColorPicker"] = Color.White;
            Application.Current.Resources["zallazoColorWeather"] = Color.FromHex("e0e0e0");
            Application.Current.Resources["zallazoTextTimeslots"] = Color.FromHex("e0e0e0");
        }

        /// <summary>Orange flavor</summary>
        static void EnableThemeOrange()
        {
            // Save Theme in properties
            ConfigurationController.SetProperties("theme", "orange");

            // Orange
            Application.Current.Resources["zallazoColorBackground"] = Color.FromHex("903503");
            // Orange, like Brownie and Industrial below, keeps alerts, title and picker white and
            // uses one colour for both weather and time-slot text.
            Application.Current.Resources["zallazoColorCell"] = Color.FromHex("e8441b");
            Application.Current.Resources["zallazoColorSelected"] = Color.FromHex("e04f00");
            Application.Current.Resources["zallazoColorAlerts"] = Color.White;
            Application.Current.Resources["zallazoTitle"] = Color.White;
            Application.Current.Resources["zallazoColorPicker"] = Color.White;
            Application.Current.Resources["zallazoColorWeather"] = Color.FromHex("8b021d");
            Application.Current.Resources["zallazoTextTimeslots"] = Color.FromHex("8b021d");

        }

        /// <summary>Brownie</summary>
        static void EnableThemeBrownie()
        {
            // Save Theme in properties
            ConfigurationController.SetProperties("theme", "brownie");

            // Brownie
            Application.Current.Resources["zallazoColorBackground"] = Color.FromHex("7B4A12");
            // The persisted name "brownie" must match the case label in ChangeTheme, because
            // CurrentTheme is compared by that exact string.
            Application.Current.Resources["zallazoColorCell"] = Color.FromHex("E49135");
            Application.Current.Resources["zallazoColorSelected"] = Color.FromHex("EFDD6F");
            Application.Current.Resources["zallazoColorAlerts"] = Color.White;
            Application.Current.Resources["zallazoTitle"] = Color.White;
            Application.Current.Resources["zallazoColorPicker"] = Color.White;
            Application.Current.Resources["zallazoColorWeather"] = Color.FromHex("e0e0e0");
            Application.Current.Resources["zallazoTextTimeslots"] = Color.FromHex("e0e0e0");

        }

        /// <summary>Industrial</summary>
        static void EnableThemeIndustrial()
        {
            // Save Theme in properties
            ConfigurationController.SetProperties("theme", "industrial");

            // Industrial
            Application.Current.Resources["zallazoColorBackground"] = Color.FromHex("444c5c");
            // Industrial sets the same eight keys as every other theme, so switching away from it
            // leaves nothing behind.
            Application.Current.Resources["zallazoColorCell"] = Color.FromHex("915efd");
            Application.Current.Resources["zallazoColorSelected"] = Color.FromHex("127782");
            Application.Current.Resources["zallazoColorAlerts"] = Color.White;
            Application.Current.Resources["zallazoTitle"] = Color.White;
            Application.Current.Resources["zallazoColorPicker"] = Color.White;
            Application.Current.Resources["zallazoColorWeather"] = Color.FromHex("20211c");
            Application.Current.Resources["zallazoTextTimeslots"] = Color.FromHex("20211c");

        }

        /// <summary>Sugar and salt</summary>
        static void EnableThemeSugar()
        {
            // Save Theme in properties
            ConfigurationController.SetProperties("theme", "sugar");

            // Pink
            Application.Current.Resources["zallazoColorBackground"] = Color.FromHex("cfd8dc");
            // Sugar reuses its cell colour for alerts, while title and picker stay white.
            Application.Current.Resources["zallazoColorCell"] = Color.FromHex("C2486C");
            Application.Current.Resources["zallazoColorSelected"] = Color.FromHex("7CA19C");
            Application.Current.Resources["zallazoColorAlerts"] = Color.FromHex("C2486C");
            Application.Current.Resources["zallazoTitle"] = Color.White;
            Application.Current.Resources["zallazoColorPicker"] = Color.White;
            Application.Current.Resources["zallazoColorWeather"] = Color.FromHex("e0e0e0");
            Application.Current.Resources["zallazoTextTimeslots"] = Color.FromHex("e0e0e0");
        }

        /// <summary>Paraty Ipiranga</summary>
        static void EnableThemePlaya()
        {
            // Save Theme in properties
            ConfigurationController.SetProperties("theme", "playa");

            // Playa
            Application.Current.Resources["zallazoColorBackground"] = Color.FromHex("FFF0AA");
            // As in Sugar, alerts reuse the cell colour; title and picker share one value of their
            // own.
            Application.Current.Resources["zallazoColorCell"] = Color.FromHex("56BAEC");
            Application.Current.Resources["zallazoColorSelected"] = Color.FromHex("B0E57C");
            Application.Current.Resources["zallazoColorAlerts"] = Color.FromHex("56BAEC");
            Application.Current.Resources["zallazoTitle"] = Color.FromHex("5472C0");
            Application.Current.Resources["zallazoColorPicker"] = Color.FromHex("5472C0");
            Application.Current.Resources["zallazoColorWeather"] = Color.White;
            Application.Current.Resources["zallazoTextTimeslots"] = Color.FromHex("FFF0AA");
        }
    }
}
