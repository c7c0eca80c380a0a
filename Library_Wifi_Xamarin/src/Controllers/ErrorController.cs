/*
 * Decides, when a user action is refused, which reason to show and whether to grey out the main
 * page icons. It reads the persisted searchModWifi flag, the Bluetooth state and Internet access,
 * then shows a state message and an alert for the first failing case. Only those two cases reach
 * IconsDisabled.
 */
using Library_Wifi_Xamarin.Models;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.Controllers
{
    public static class ErrorController
    {
        public static void CheckTouchRefused()
        {
            string File = "ErrorController.cs";
            string MethodName = "CheckTouchRefused";
            // GetProperties stores false under searchModWifi when the key is missing, so this cast
            // holds as long as only bools are stored under that key.
            var SearchModWifi = (bool)ConfigurationController.GetProperties("searchModWifi", false);
            var SearchModBle = MainWifiController.BleController.isOn();
            // Queried even in Bluetooth mode, though only the Wi-Fi branch uses it.
            var Internet = MainWifiController.WifiController.DoIHaveInternet();

            // Bluetooth mode with Bluetooth off. When Wi-Fi mode is on, the Bluetooth state plays
            // no part.
            if (SearchModWifi == false && !SearchModBle)
            {
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["ble_off"]);

#pragma warning disable 4014
                MainWifiController.MainPage.DisplayAlert(
                    MainWifiController.Translator["scan_error"],
                    MainWifiController.Translator["ble_off"], MainWifiController.Translator["yes"]);
#pragma warning restore 4014


                DebugController.PrintToConsole(File, MethodName, "INFOS", "DisplayState",
                    MainWifiController.Translator["ble_off"]);
                DebugController.PrintToConsole(File, MethodName, "INFOS", "DisplayAlert",
                    MainWifiController.Translator["scan_error"] + MainWifiController.Translator["ble_off"] +
                    MainWifiController.Translator["yes"]);
            }
            else if (SearchModWifi && !Internet)
            {
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["no_internet"]);

                MainWifiController.MainPage.DisplayAlert(
                    MainWifiController.Translator["scan_error"],
                    MainWifiController.Translator["no_internet"], MainWifiController.Translator["yes"]);

                DebugController.PrintToConsole(File, MethodName, "INFOS", "DisplayState",
                    MainWifiController.Translator["no_internet"]);
                DebugController.PrintToConsole(File, MethodName, "INFOS", "DisplayAlert",
                    MainWifiController.Translator["scan_error"] + MainWifiController.Translator["no_internet"] +
                    MainWifiController.Translator["yes"]);
            }
            else return;

            // Shared tail of both failure branches; the else-return above keeps it from running
            // when the current mode is usable.
            MainWifiController.MainPage.IconsDisabled();
            DebugController.PrintToConsole(File, MethodName, "INFOS", nameof(MainWifiController.MainPage.IconsDisabled));
        }
    }
}
