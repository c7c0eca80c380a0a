/*
 * Handles updates for BLE characteristic 1 on Meteor hardware. Each update logs the value and
 * marks the shared BLE controller as busy. It then runs the base update and, if the debug menu
 * asks, shows the raw value in an alert. The value is parsed only when the shared validity check
 * accepts it against the last accepted value. Demo mode sends a fixed byte payload through the
 * same path, so no device is needed.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using Library_Wifi_Xamarin.ViewModels.BLE;
using Plugin.BLE.Abstractions.Contracts;

namespace Meteor_Xamarin.ViewModels.BLE
{
    public class Characteristic1MeteorViewModel : Characteristic1ViewModel
    {
        /// <summary>
        /// Last value that passed the validity check. It is stored even when the debug menu turns
        /// parsing off.
        /// </summary>
        private string LastCharacteristicValue = "";

        public override void DemoMode()
        {
            Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray(
                "0A02002910161BFFFF2D0B112100000000"));
            UpdateValues();
        }

        public override void UpdateValues()
        {
            string method = "UpdateValues";
            DebugController.PrintToConsole(GetType().FullName, method, "INFOS", "CharacteristicValue", CharacteristicValue);
            MainWifiController.BleController.is_updating = true;
            base.UpdateValues();
            if (MainWifiController.popupSecretDebugMenu.debug_show_ble_return)
            {
                MainWifiController.UserDialogs.Alert("Données reçu de charac 1 en bluetooth : " +
                                                     CharacteristicValue);
            }

            // A rejected value clears the busy flag before the early return, so the controller is
            // not left marked as updating.
            if (!MainWifiController.CheckValidCharacteristicValue(CharacteristicValue, LastCharacteristicValue))
            {
                MainWifiController.BleController.is_updating = false;
                return;
            }
            LastCharacteristicValue = CharacteristicValue;
            if (!MainWifiController.popupSecretDebugMenu.debug_ignore_returns)
                GetValuesFromReturn(CharacteristicValue);
            MainWifiController.BleController.is_updating = false;
        }
    }
}
