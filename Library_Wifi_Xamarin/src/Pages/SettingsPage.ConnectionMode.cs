/*
 * Switches the page between Wi-Fi and Bluetooth LE search modes when the user asks. ToggleModBle
 * and ToggleModWifi run the same two guards on the stored "searchModWifi" flag, the BLE
 * controller's on state and internet access, then ask for confirmation through
 * MainWifiController.UserDialogs. On yes, each saves the current colour to FreezeFavoriteColor and
 * shows a loading overlay. Each then signals the devices to change transport, waits a fixed delay
 * and starts a scan for the new mode. State is shared through static MainWifiController members
 * and ConfigurationController properties, not through fields of this page.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Library_Wifi_Xamarin.Controllers;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Pages
{
    public partial class SettingsPage : BaseContentPage
    {
        /// <summary>
        /// Awaits a BLE write of the "projecteur" key with the "252" value. ToggleModWifi sends the
        /// same key with "250".
        /// </summary>
        private static async Task SendProjecteur252Async()
        {
            await MainWifiController.BleController.DeviceBleListVM.WriteToDeviceZALLAZO("projecteur", "252");
        }

        /// <summary>
        /// Being async void, the caller cannot await this method, and control returns to the caller
        /// at the first await. It leaves Wi-Fi mode: it resets devices over UDP, drops every BLE
        /// connection, clears the Wi-Fi flag and then scans over Bluetooth.
        /// </summary>
        private async void ToggleModBle()
        {
            // The flag defaults to false when it has never been stored, so a fresh install counts
            // as not being in Wi-Fi mode.
            var isOnWifiMod = (bool) ConfigurationController.GetProperties("searchModWifi", false);
            var isOnBleMod = MainWifiController.BleController.isOn();
            bool isOnInternet = MainWifiController.WifiController.DoIHaveInternet();

            // This guard is checked first. With the Wi-Fi flag false and BLE off, neither
            // transport can be used, so the user only gets an alert and the icons are disabled.
            if (!isOnWifiMod && !isOnBleMod)
            {
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["ble_off"]);
                MainWifiController.MainPage.DisplayAlert(MainWifiController.Translator["scan_error"], MainWifiController.Translator["ble_off"], MainWifiController.Translator["yes"]);
                DebugController.PrintToConsole("ErrorController.cs", "ToggleModBle", "INFOS", "DisplayState", MainWifiController.Translator["ble_off"]);
                DebugController.PrintToConsole("ErrorController.cs", "ToggleModBle", "INFOS", "DisplayAlert", MainWifiController.Translator["scan_error"]+MainWifiController.Translator["ble_off"]+ MainWifiController.Translator["yes"]);
                MainWifiController.MainPage.IconsDisabled();
                DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "IconsDisabled");
            }
            else if (isOnWifiMod && !isOnInternet)
            {
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["no_internet"]);
                MainWifiController.MainPage.DisplayAlert(MainWifiController.Translator["scan_error"], MainWifiController.Translator["no_internet"], MainWifiController.Translator["yes"]);
                DebugController.PrintToConsole("ErrorController.cs", "ToggleModBle", "INFOS", "DisplayState", MainWifiController.Translator["no_internet"]);
                DebugController.PrintToConsole("ErrorController.cs", "ToggleModBle", "INFOS", "DisplayAlert", MainWifiController.Translator["scan_error"]+MainWifiController.Translator["no_internet"]+MainWifiController.Translator["yes"]);
                MainWifiController.MainPage.IconsDisabled();
                DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "IconsDisabled");
            }
            else
            {
                bool result = await MainWifiController.UserDialogs.ConfirmAsync(MainWifiController.Translator["confirmation_for_ble"], null, MainWifiController.Translator["yes"], MainWifiController.Translator["no"]);
                if (result)
                {
                    // A current_color of 10 is not copied, so FreezeFavoriteColor keeps its
                    // earlier value in that case.
                    if (MainWifiController.current_color != 10)
                    {
                        MainWifiController.FreezeFavoriteColor = MainWifiController.current_color;
                        DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "FreezeFavoriteColor", MainWifiController.current_color);
                    }
                    LoadingController.StartLoading(MainWifiController.Translator["scanning"] + "...");
                    DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "StartLoading", MainWifiController.Translator["scanning"] + "...");
                    // The same UDP reset is sent three times in a row. Each call is a separate
                    // send.
                    MainWifiController.TcpUdpController.SendUDPForBLEReset();
                    MainWifiController.TcpUdpController.SendUDPForBLEReset();
                    MainWifiController.TcpUdpController.SendUDPForBLEReset();
                    DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "SendUDPForBLEReset");

                    // All BLE connections are closed before any UI state or flag changes. The scan
                    // that follows therefore starts with no connected device.
                    await MainWifiController.BleController.DeviceBleListVM.DisconnectAllDevices();
                    DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "DisconnectAllDevices");

                    MainWifiController.MainPage.DisplayState(MainWifiController.Translator["disconnected"]);
                    DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "DisplayState ", MainWifiController.Translator["disconnected"]);

                    MainWifiController.MainPage.IconsDisabled();
                    DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "IconsDisabled");
                    // The mode flag is stored before actualiseToggleText runs. That way the
                    // refresh reads the new value, and later calls to the guards see BLE mode.
                    ConfigurationController.SetProperties("searchModWifi", false);
                    DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "searchModWifi", false);

                    actualiseToggleText();
                    DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "actualiseToggleText");

                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.HideIcons();
                    DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "HideIcons");

                    // StartLoading is called again without a StopLoading in between, so the
                    // overlay is meant to stay up during the delay and the scan.
                    LoadingController.StartLoading(MainWifiController.Translator["ble_warming_up"]);
                    DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "StartLoading", MainWifiController.Translator["ble_warming_up"]);

                    // The Bluetooth scan begins only after this fixed wait ends. Shortening
                    // WAIT_TIME_DEVICE_WIFI_TO_BLE moves the scan closer to the UDP resets sent
                    // above.
                    await Task.Delay(WAIT_TIME_DEVICE_WIFI_TO_BLE);
                    DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "Task.Delay", WAIT_TIME_DEVICE_WIFI_TO_BLE);

                    await StartBluetoothScanAsync();
                    DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "StartBluetoothScanAsync");

                    // The overlay is closed only after StartBluetoothScanAsync has finished.
                    LoadingController.StopLoading(true);
                    DebugController.PrintToConsole(GetType().Name, "ToggleModBle", "INFOS", "StopLoading");
                }
            }
        }

        /// <summary>
        /// This is the mirror of ToggleModBle for entering Wi-Fi mode. It is also async void, so
        /// callers cannot await it or catch its exceptions.
        /// </summary>
        private async void ToggleModWifi()
        {
            var isOnWifiMod = (bool) ConfigurationController.GetProperties("searchModWifi", false);
            var isOnBleMod = MainWifiController.BleController.isOn();
            bool isOnInternet = MainWifiController.WifiController.DoIHaveInternet();

            // The guards match ToggleModBle case by case. With the flag false and BLE off the
            // ble_off alert shows; with the flag true and no internet the no_internet alert shows.
            if (!isOnWifiMod && !isOnBleMod)
            {
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["ble_off"]);
                MainWifiController.MainPage.DisplayAlert(MainWifiController.Translator["scan_error"], MainWifiController.Translator["ble_off"], MainWifiController.Translator["yes"]);
                DebugController.PrintToConsole("ErrorController.cs", "ToggleModWifi", "INFOS", "DisplayState", MainWifiController.Translator["ble_off"]);
                DebugController.PrintToConsole("ErrorController.cs", "ToggleModWifi", "INFOS", "DisplayAlert", MainWifiController.Translator["scan_error"] + MainWifiController.Translator["ble_off"] + MainWifiController.Translator["yes"]);
                MainWifiController.MainPage.IconsDisabled();
                DebugController.PrintToConsole(GetType().Name, "ToggleModWifi", "INFOS", "IconsDisabled");
            }
            else if (isOnWifiMod && !isOnInternet)
            {
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["no_internet"]);
                MainWifiController.MainPage.DisplayAlert(MainWifiController.Translator["scan_error"], MainWifiController.Translator["no_internet"], MainWifiController.Translator["yes"]);
                DebugController.PrintToConsole("ErrorController.cs", "ToggleModWifi", "INFOS", "DisplayState", MainWifiController.Translator["no_internet"]);
                DebugController.PrintToConsole("ErrorController.cs", "ToggleModWifi", "INFOS", "DisplayAlert", MainWifiController.Translator["scan_error"] + MainWifiController.Translator["no_internet"] + MainWifiController.Translator["yes"]);
                MainWifiController.MainPage.IconsDisabled();
                DebugController.PrintToConsole(GetType().Name, "ToggleModWifi", "INFOS", "IconsDisabled");
            }
            else
            {
                // The only difference from ToggleModBle up to here is the confirmation text; a
                // "no" answer leaves everything unchanged.
                bool result = await MainWifiController.UserDialogs.ConfirmAsync(MainWifiController.Translator["confirmation_for_wifi"], null, MainWifiController.Translator["yes"], MainWifiController.Translator["no"]);
                if (result)
                {
                    if (MainWifiController.current_color != 10)
                    {
                        MainWifiController.FreezeFavoriteColor = MainWifiController.current_color;
                        DebugController.PrintToConsole(GetType().Name, "ToggleModWifi", "INFOS", "FreezeFavoriteColor", MainWifiController.current_color);
                    }
                    LoadingController.StartLoading(MainWifiController.Translator["scanning"] + "...");
                    DebugController.PrintToConsole(GetType().Name, "ToggleModWifi", "INFOS", "StartLoading", MainWifiController.Translator["scanning"] + "...");

                    // A BLE scan is run first only when three conditions all hold: no device is
                    // connected, the Wi-Fi flag is still false (re-read after the dialog), and
                    // has_scanned is false. This gives the "250" write below a chance to reach a
                    // device.
                    if (MainWifiController.BleController.ConnectedDevice == null && !(bool)ConfigurationController.GetProperties("searchModWifi", false) && !MainWifiController.BleController.has_scanned)
                    {
                        // BleModeConf is cleared before scanning, and TryStartScanning is called
                        // with true.
                        MainWifiController.BleModeConf = false;
                        await MainWifiController.MainPage.bindingContext.DeviceBleListVM?.TryStartScanning(true);
                    }
                    // The switch signal goes over BLE, so it must be sent before the delay and
                    // before the Wi-Fi scan starts.
                    await MainWifiController.BleController.DeviceBleListVM.WriteToDeviceZALLAZO("projecteur", "250");
                    DebugController.PrintToConsole(GetType().Name, "ToggleModWifi", "INFOS", "WriteToDeviceZALLAZO", "projecteur 250");

                    LoadingController.StartLoading(MainWifiController.Translator["wifi_warming_up"]);
                    DebugController.PrintToConsole(GetType().Name, "ToggleModWifi", "INFOS", "StartLoading", MainWifiController.Translator["wifi_warming_up"]);
                    // This waits WAIT_TIME_DEVICE_BLE_TO_WIFI after the "250" write before the
                    // mode change and the Wi-Fi scan.
                    await Task.Delay(WAIT_TIME_DEVICE_BLE_TO_WIFI);
                    DebugController.PrintToConsole(GetType().Name, "ToggleModWifi", "INFOS", "Task.Delay", WAIT_TIME_DEVICE_BLE_TO_WIFI);

                    // This call is not awaited, so HideIcons and StartWifiScanAsync run right
                    // after it returns synchronously.
                    ToggleModWifiFunction();
                    DebugController.PrintToConsole(GetType().Name, "ToggleModWifi", "INFOS", "ToggleModWifiFunction");
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.HideIcons();
                    DebugController.PrintToConsole(GetType().Name, "ToggleModWifi", "INFOS", "HideIcons");
                    // Unlike ToggleModBle, this method has no StopLoading call after the scan.
                    await StartWifiScanAsync();
                    DebugController.PrintToConsole(GetType().Name, "ToggleModWifi", "INFOS", "StartWifiScanAsync");
                }
            }
        }
    }
}
