/*
 * Handles two settings-page actions that both depend on the static state in MainWifiController.
 * ConnectDeviceToWifiViaBle checks whether Bluetooth is on and internet is reachable, and reports
 * which one is missing on the main page's state line and in an alert. It then refuses the tap
 * while a load is running and reports when no BLE device is connected. Otherwise it opens the
 * shared Wi-Fi info popup, turning device writes off around the push and restoring the frozen
 * color afterwards. ChangeNameDevice opens a rename popup only in BLE search mode with Bluetooth
 * on.
 */
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Components;
using Acr.UserDialogs;

namespace Library_Wifi_Xamarin.Pages
{
    public partial class SettingsPage : BaseContentPage
    {
        private async void ConnectDeviceToWifiViaBle()
        {
            // The tag labels every debug log line written by this method.
            string tag = "ConnectDeviceToWifiViaBle";

            bool my_search_wifi = (bool)ConfigurationController.GetProperties("searchModWifi", false);
            bool is_my_blue_tooth_switch_on = MainWifiController.BleController.isOn();
            // This flag comes from DoIHaveInternet, so it is false whenever no internet is
            // reported, not only when the Wi-Fi switch is off.
            bool is_my_wifi_switch_on = MainWifiController.WifiController.DoIHaveInternet();

            // The radio checks come first, so with Bluetooth off and internet on the user sees
            // ble_off even while a load is running. The loading check is reached only when both
            // are on.
            if (is_my_blue_tooth_switch_on == false && is_my_wifi_switch_on == true){
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["ble_off"]);
                MainWifiController.MainPage.DisplayAlert(MainWifiController.Translator["scan_error"], MainWifiController.Translator["ble_off"], MainWifiController.Translator["yes"]);
                DebugController.PrintToConsole(this.GetType().Name, tag, "INFOS", "DisplayAlert 3", MainWifiController.Translator["scan_error"]+MainWifiController.Translator["ble_off"]+MainWifiController.Translator["yes"]);
            }else if(is_my_blue_tooth_switch_on == true && is_my_wifi_switch_on == false){
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["wifi_off"]);
                MainWifiController.MainPage.DisplayAlert(MainWifiController.Translator["scan_error"], MainWifiController.Translator["wifi_off"], MainWifiController.Translator["yes"]);
            }else if(is_my_blue_tooth_switch_on == false && is_my_wifi_switch_on == false){
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["ble_wifi_off"]);
                MainWifiController.MainPage.DisplayAlert(MainWifiController.Translator["scan_error"], MainWifiController.Translator["ble_wifi_off"], MainWifiController.Translator["yes"]);
            }else if(MainWifiController.isLoading){
                DebugController.PrintToConsole(this.GetType().Name, tag, "INFOS", "Tap refused");
                ErrorController.CheckTouchRefused();
            }else if(MainWifiController.BleController.ConnectedDevice == null){
                DebugController.PrintToConsole(this.GetType().Name, tag, "INFOS", "Location is off");
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["no_device_found"]);
                MainWifiController.UserDialogs.ShowError(MainWifiController.Translator["change_conf_ble_off"], 2000);
            }else{
                // Unless current_color is 10, it is copied into FreezeFavoriteColor and kept in
                // SaveColorFromBleToWifi so it can be put back after the popup push.
                if(MainWifiController.current_color!=10)
                {
                    MainWifiController.FreezeFavoriteColor = MainWifiController.current_color;
                    DebugController.PrintToConsole(this.GetType().Name, tag, "INFOS", "FreezeFavoriteColor", MainWifiController.current_color);

                    this.SaveColorFromBleToWifi = MainWifiController.current_color;
                    DebugController.PrintToConsole(this.GetType().Name, tag, "INFOS", "SaveColorFromBleToWifi", this.SaveColorFromBleToWifi);
                }

                    // BleModeConf stays true after this method returns, because nothing here
                    // resets it.
                    MainWifiController.BleModeConf = true;
                    DebugController.PrintToConsole(this.GetType().Name, tag, "INFOS", "Tap accepted", MainWifiController.BleModeConf);

                    // Device writes are disabled only around the popup push and are re-enabled
                    // once the awaited push completes.
                    MainWifiController.EnablePermissionToWriteOnZALLAZODevices = false;
                    DebugController.PrintToConsole(this.GetType().Name, tag, "INFOS", "EnablePermissionToWriteOnZALLAZODevices", MainWifiController.EnablePermissionToWriteOnZALLAZODevices);

                    // The popup shares the main page's binding context, so it binds to the same
                    // data.
                    MainWifiController.popupInfoWifiPopup.BindingContext = MainWifiController.MainPage.BindingContext;
                    DebugController.PrintToConsole(this.GetType().Name, tag, "INFOS", "MainWifiController.MainPage.BindingContext", MainWifiController.MainPage.BindingContext);

                    await MainWifiController.SettingsPage.Navigation.PushPopupAsync(MainWifiController.popupInfoWifiPopup);
                    DebugController.PrintToConsole(this.GetType().Name, tag, "INFOS", "MainWifiController.popupInfoWifiPopup", MainWifiController.popupInfoWifiPopup);

                    MainWifiController.EnablePermissionToWriteOnZALLAZODevices = true;
                    DebugController.PrintToConsole(this.GetType().Name, tag, "INFOS", "EnablePermissionToWriteOnZALLAZODevices", MainWifiController.EnablePermissionToWriteOnZALLAZODevices);

                // current_color is read again after the await, so if it became 10 in the meantime
                // the saved color is not written back.
                if(MainWifiController.current_color != 10){
                    MainWifiController.FreezeFavoriteColor = this.SaveColorFromBleToWifi;
                    DebugController.PrintToConsole(this.GetType().Name, tag, "INFOS", "FreezeFavoriteColor", MainWifiController.FreezeFavoriteColor);
                }
            }
        }

        private async void ChangeNameDevice()
        {
            bool my_search_wifi = (bool)ConfigurationController.GetProperties("searchModWifi", false);
            bool is_my_blue_tooth_switch_on = MainWifiController.BleController.isOn();
            // Renaming needs searchModWifi to be false and Bluetooth on. In every other case a
            // 2000 ms error toast is shown instead.
            if (!my_search_wifi && is_my_blue_tooth_switch_on){
                await Navigation.PushPopupAsync(new ChangeNamePopup());
            }else{
                MainWifiController.UserDialogs.ShowError(MainWifiController.Translator["change_name_ble_off"], 2000);
            }
        }
    }
}
