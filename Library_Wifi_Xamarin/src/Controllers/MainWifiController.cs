/*
 * Holds the app's shared controllers, popups and flags as static members, and answers questions
 * about the current device link in either of two transport modes. The stored "searchModWifi"
 * setting picks the mode. False means Bluetooth, where the link is read from BleController. True
 * means Wi-Fi, where it is read from TcpUdpController, and both modes read the power state from
 * WifiController's device list view model. IsConnected checks only that a device identifier is
 * present, while IsOn adds power and adapter checks. GetMeteorVersion finds a model name by
 * falling through debug overrides, a per-device cached setting, a live Bluetooth read through
 * GetModelNumberString and a fixed default.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Library_Wifi_Xamarin.Components;
using Library_Wifi_Xamarin.Controller;
using Library_Wifi_Xamarin.Pages;
using Library_Wifi_Xamarin.ViewModels;
using Library_Wifi_Xamarin.ViewModels.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace Library_Wifi_Xamarin.Controllers
{
    /// <summary>
    /// Static, so each member is a single process-wide value; the controller properties are created
    /// when the type is first used and can be replaced through their setters.
    /// </summary>
    public static class MainWifiController
    {
        /// <summary>
        /// These two have no default and stay null until assigned elsewhere; no method in this
        /// class reads them.
        /// </summary>
        public static IUserDialogs UserDialogs { get; set; }
        public static BaseContentPage MainPage { get; set; }
        public static BluetoothManagerController BleController { get; set; } = new BluetoothManagerController();
        public static WifiController WifiController { get; set; } = new WifiController();
        public static TcpUdpController TcpUdpController { get; set; } = new TcpUdpController();
        public static LocationController Location { get; set; } = new LocationController();
        public static TranslatorController Translator { get; set; } = new TranslatorController();
        public static FormulaController Formula { get; set; } = new FormulaController();
        public static RCplus RCplus_square { get; set; }
        public static RCplus RCplus_bottom_toolbar { get; set; }
        public static SettingsPage SettingsPage { get; set; }
        public static VelviriaSettingsPage VelviriaSettingsPage { get; set; }
        /// <summary>
        /// The popups are created once when the type initialises and are then reused;
        /// GetMeteorVersion reads its debug override flags from popupSecretDebugMenu.
        /// </summary>
        public static AutomaticShutdown popupAutomaticShutdown = new AutomaticShutdown();
        public static InfoWifiPopup popupInfoWifiPopup = new InfoWifiPopup();
        public static SecretDebugMenu popupSecretDebugMenu = new SecretDebugMenu();
        /// <summary>
        /// Expression-bodied with a constant, so it is false on every read and has no setter.
        /// </summary>
        public static bool IsDebug => false;
        public static bool isLoading = false;
        public static bool BleModeConf = false;
        public static double current_color = 0;
        public static double FreezeFavoriteColor = 0;
        public static bool EnablePermissionToWriteOnZALLAZODevices = false;
        public static bool IsConnectedToADevice = false;
        public static bool udpClientOK = false;
        public static bool PhileoDetected = false;
        public static int max_number_of_trials = 3;

        /// <summary>
        /// Determines whether this instance is on.
        /// </summary>
        /// <returns><c>true</c> if this instance is on; otherwise, <c>false</c>.</returns>
        public static bool IsOn()
        {
            string TAG = "IsOn";
            try
            {
                // The mode is read on every call rather than kept, so a change of setting takes
                // effect on the next check.
                bool mode_wifi = (bool)ConfigurationController.GetProperties("searchModWifi", false);
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "mode_wifi", mode_wifi);

                // Bleuthoot mode
                if (!mode_wifi)
                {
                    // The null-conditional chain yields null when BleController or ConnectedDevice
                    // is null, so a missing device gives false instead of throwing.
                    var test_ble_device_connected = MainWifiController.BleController?.ConnectedDevice?.Id.ToString();
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "test_ble_device_connected", test_ble_device_connected);
                    if (test_ble_device_connected == null || test_ble_device_connected == "")
                        return false;

                    var test_ble_device_power_on = MainWifiController.WifiController?.DeviceWifiListVM?.Characteristic1?.PowerLightIcon;
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "test_ble_device_power_on", test_ble_device_power_on);
                    // In Bluetooth mode the power test only rejects the two off markers; any other
                    // value, null included, passes, so "ic_power_switch_on" passes and "0" fails.
                    if (test_ble_device_power_on == "0" || test_ble_device_power_on == "ic_power_switch_off")
                        return false;

                    // BleController is dereferenced directly here; if it is null the exception is
                    // caught below and the result is false. The Bluetooth adapter must also report
                    // On.
                    var test_ble_ble_on = BleController.BluetoothLe.State == Plugin.BLE.Abstractions.Contracts.BluetoothState.On;
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "test_ble_ble_on", test_ble_ble_on);
                    if(!test_ble_ble_on)
                        return false;
                }
                // Wifi mode
                else
                {
                    var test_wifi_device_connected = MainWifiController.TcpUdpController?.ConnectedDevice?.MacAddress?.ToString();
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "test_wifi_device_connected", test_wifi_device_connected);
                    if (test_wifi_device_connected == null || test_wifi_device_connected == "")
                        return false;

                    // No null-conditionals here: a null view model or characteristic throws, and
                    // the catch turns that into false.
                    var test_wifi_device_power_on = MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.PowerLightIcon;
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "test_wifi_device_power_on", test_wifi_device_power_on);
                    // Wi-Fi mode needs a positive match instead: "1", or any value containing
                    // "ic_power_switch_on", so "ic_power_switch_on.png" passes while
                    // "ic_power_switch_off" or "" fails; a null icon throws on Contains and ends
                    // in the catch.
                    if ((test_wifi_device_power_on != "1") && (!test_wifi_device_power_on.Contains("ic_power_switch_on")))
                        return false;
                }
            }
            catch (Exception e)
            {
                // Any exception on either path is logged and reported as not on.
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "catch", "e", e);
                return false;
            }
            // Reached only when every check for the active mode has passed.
            return true;
        }
        
        /// <summary>
        /// Determines whether this instance is connected.
        /// </summary>
        /// <returns><c>true</c> if this instance is connected; otherwise, <c>false</c>.</returns>
        public static bool IsConnected()
        {
            string TAG = "IsConnected";
            // Unlike IsOn there is no try/catch, so anything thrown while reading the setting or
            // logging reaches the caller.
            bool mode_wifi = (bool)ConfigurationController.GetProperties("searchModWifi", false);
            DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "mode_wifi", mode_wifi);
            if (!mode_wifi)
            {
                var test_ble_device_connected = MainWifiController.BleController?.ConnectedDevice?.Id.ToString();
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "test_ble_device_connected", test_ble_device_connected);
                // Connected means only that a non-empty device identifier exists; power and
                // adapter state are not checked.
                return (test_ble_device_connected != null && test_ble_device_connected != "") ? true : false;
            }
            else
            {
                var test_wifi_device_connected = MainWifiController.TcpUdpController?.ConnectedDevice?.MacAddress?.ToString();
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "test_wifi_device_connected", test_wifi_device_connected);
                return (test_wifi_device_connected != null && test_wifi_device_connected != "") ? true : false;
            }
        }
        
        /// <summary>
        /// Checks the valid characteristic value.
        /// </summary>
        /// <returns><c>true</c>, if valid characteristic value was checked, <c>false</c> otherwise.</returns>
        /// <param name="CharacteristicValue">Characteristic value.</param>
        /// <param name="LastCharacteristicValue">Last characteristic value.</param>
        public static bool CheckValidCharacteristicValue(string CharacteristicValue, string LastCharacteristicValue)
        {
            string TAG = "CheckValidCharacteristicValue";

            // The length test runs first, so a 19-character value is skipped and a 20-character
            // one goes on to the pattern checks; a null value throws here, since nothing in this
            // method catches it.
            if (CharacteristicValue.Length < 20)
            {
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "SKIP : ", CharacteristicValue);
                return false;
            }
            
            if (CharacteristicValue == "")
            {
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "SKIP : ", CharacteristicValue);
                return false;
            }
            
            if (CharacteristicValue == "00 00 00 00")
            {
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "SKIP : ", CharacteristicValue);
                return false;
            }
            
            if (CharacteristicValue == "01 02 04 15")
            {
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "SKIP : ", CharacteristicValue);
                return false;
            }
            
            if (CharacteristicValue == "DE ED BE EF")
            {
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "SKIP : ", CharacteristicValue);
                return false;
            }
            
            // Plain string equality is ordinal, so the same bytes written with different spacing
            // or letter case count as a new value and pass.
            if(LastCharacteristicValue == CharacteristicValue)
            {
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "SKIP : LastCharacteristicValue", LastCharacteristicValue);
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "SKIP : CharacteristicValue", CharacteristicValue);
                return false;
            }

            DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "NOT SKIP : CharacteristicValue", CharacteristicValue);
            // True tells the caller to treat the value as new and usable.
            return true;
        }

        /// <summary>
        /// Icons enabled.
        /// </summary>
        public static void IconsEnabled()
        {
            string TAG = "IconsEnabled";
            try
            {
                // icon_white acts as a marker: if it already holds the projector asset, all icons
                // are taken as set and none of the others are touched.
                if (MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_white == "ic_projector_white.png")
                    return;
                
                // Because icon_white is written first, it alone decides the early return above on
                // later calls.
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_white           = "ic_projector_white.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_white_warm      = "ic_projector_white_warm.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_blue_deep       = "ic_projector_blue_deep.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_blue_lagoon     = "ic_projector_blue_lagoon.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_cyan            = "ic_projector_cyan.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_purple          = "ic_projector_purple.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_magenta         = "ic_projector_magenta.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_pink            = "ic_projector_pink.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_red             = "ic_projector_red.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_orange          = "ic_projector_orange.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_green_emerald    = "ic_projector_green_emerald.png";

                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_favorite_color    = "ic_favorite_color.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_fast_gradient      = "ic_fast_gradient.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_slow_rainbow       = "ic_slow_rainbow.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_colors_parade      = "ic_colors_parade.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_techno_rhythm      = "ic_techno_rhythm.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_blue_variations    = "ic_blue_variations.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_random_colors      = "ic_random_colors.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_random_parade      = "ic_random_parade.png";
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_freeze_color        = "ic_freeze_color.png";
            }
            catch (Exception e)
            {
                // The exception is handed to AppCenterController and logged; the call is not
                // awaited and the method returns normally.
                AppCenterController.SendInformationToAppCenterAsync(e);
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "CATCH", "e.Message.ToString()", e.Message);
            }
        }

        #region "Version Meteor"
        /// <summary>
        /// Gets the meteor version.
        /// </summary>
        /// <returns>The meteor version.</returns>
        public static async Task<string> GetMeteorVersion()
        {
            string TAG = "GetMeteorVersion";
            DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "Priority 1: we force a specific version due to the debugging mode");
            // Overrides are checked in a fixed order, so if several flags are set, METEOR wins
            // over METEOR2, which wins over METEORXC.
            if (MainWifiController.popupSecretDebugMenu.debug_ForcedVersionMeteor)
            {
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "Forced METEOR");
                return "METEOR";
            }
            if (MainWifiController.popupSecretDebugMenu.debug_ForcedVersionMeteor2)
            {
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "Forced METEOR2");
                return "METEOR2";
            }
            if (MainWifiController.popupSecretDebugMenu.debug_ForcedVersionMeteorXC)
            {
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "Forced METEORXC");
                return "METEORXC";
            }

            DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "Priority 2: We already know the version of the Meteor, we reuse it quickly");
            // "ERROR" is the fallback for an unset setting and also the failure value of
            // GetModelNumberString, so it serves as the unknown marker throughout.
            var model_number_string             = (string)ConfigurationController.GetProperties("ModelNumberString","ERROR");
            var model_number_string_id          = (string)ConfigurationController.GetProperties("ModelNumberStringDeviceId", "ERROR");
            if (model_number_string != "ERROR" && model_number_string_id != "ERROR")
            {
                // The cache is reused only for the device it was read from; with no Bluetooth
                // device connected, the cache is skipped.
                if (model_number_string_id == MainWifiController.BleController?.ConnectedDevice?.Device?.Id.ToString())
                {
                    return model_number_string;
                }
            }

            DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "Priority 3: We will look for the Meteor version in Bluetooth");
            // This goes to the device over Bluetooth whatever searchModWifi says; with no
            // connected Bluetooth device it returns "ERROR" at once.
            model_number_string         = await GetModelNumberString();
            if (model_number_string != "ERROR")
            {
                return model_number_string;
            }

            DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "Priority 4: We assume it is a Meteor2");
            DebugController.PrintToConsole("MainWifiController.cs", TAG, "ERROR", "default choice : METEOR2");
            // Every failed step above ends here, so this method never returns "ERROR" itself.
            return "METEOR2";
        }

        /// <summary>
        /// Gets the model number string.
        /// </summary>
        /// <returns>The model number string.</returns>
        private static async Task<string> GetModelNumberString()
        {
            string TAG = "GetModelNumberString";
            try
            {
                // All three links must be non-null; otherwise "ERROR" is returned without any
                // Bluetooth request.
                if (MainWifiController.BleController != null && MainWifiController.BleController.ConnectedDevice != null && MainWifiController.BleController.ConnectedDevice.Device != null)
                {
                    // The service and then the characteristic are looked up by GUID strings held
                    // in ConfigurationController; Guid.Parse throws on a malformed string, and the
                    // catch turns that into "ERROR".
                    IService service = await MainWifiController.BleController.ConnectedDevice.Device.GetServiceAsync(Guid.Parse(ConfigurationController.DEVICE_INFO_SERVICE));
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "service", service);
                    // These property reads also act as null checks: a null service or
                    // characteristic throws here and ends in the catch.
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "service", service.Device);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "service", service.Id);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "service", service.IsPrimary);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "service", service.Name);

                    ICharacteristic characteristic = await service.GetCharacteristicAsync(Guid.Parse(ConfigurationController.MODEL_NUMBER_STRING_CHAR));
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "characteristic", characteristic);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "characteristic", characteristic.CanRead);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "characteristic", characteristic.CanUpdate);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "characteristic", characteristic.CanWrite);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "characteristic", characteristic.Id);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "characteristic", characteristic.Name);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "characteristic", characteristic.Properties);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "characteristic", characteristic.Service);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "characteristic", characteristic.StringValue);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "characteristic", characteristic.Uuid);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "characteristic", characteristic.Value);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "characteristic", characteristic.WriteType);

                    // Reads the value from the device instead of relying on the Value property
                    // logged above.
                    var bytes = await characteristic.ReadAsync();
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "bytess", bytes);

                    // Two conversion passes: the bytes become a string through ByteArrayToString,
                    // and that string goes through StaticHexToAscii; the second result is what
                    // GetMeteorVersion receives.
                    string model_number_string = FormulaController.ByteArrayToString(bytes);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "ModelNumberString", model_number_string);

                    model_number_string = FormulaController.StaticHexToAscii(model_number_string);
                    DebugController.PrintToConsole("MainWifiController.cs", TAG, "INFOS", "ModelNumberString", model_number_string);
                    
                    return model_number_string;
                }
                return "ERROR";
            }
            catch (Exception e)
            {
                // Any failure during the lookup or read is logged and mapped to "ERROR".
                DebugController.PrintToConsole("MainWifiController.cs", TAG, "CATCH", "e", e);
                return "ERROR";
            }
        }
        #endregion
    }
}
