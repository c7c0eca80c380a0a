/*
 * Handles updates for BLE characteristic 2 on Meteor hardware, with the same steps as the other
 * characteristics. It logs the value, sets the shared BLE busy flag and calls the base update.
 * When the debug menu asks, it shows the raw value in an alert. It then parses the value only if
 * the shared check accepts it against the previous accepted value. Demo mode loads a fixed byte
 * payload and runs it through UpdateValues.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using Library_Wifi_Xamarin.ViewModels.BLE;
using Plugin.BLE.Abstractions.Contracts;

namespace Meteor_Xamarin.ViewModels.BLE
{
    public class Characteristic2MeteorViewModel : Characteristic2ViewModel
    {
        /// <summary>
        /// Previous value accepted by the validity check, compared with each new value.
        /// </summary>
        private string LastCharacteristicValue = "";

        public override void DemoMode()
        {
            Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray(
                "23000000004988200000630100000000000010"));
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
                MainWifiController.UserDialogs.Alert("Données reçu de charac 2 en bluetooth : " +
                                                     CharacteristicValue);
            }

            // When the check fails the busy flag is reset here, because the return skips the reset
            // at the end.
            if (!MainWifiController.CheckValidCharacteristicValue(CharacteristicValue, LastCharacteristicValue))
            {
                MainWifiController.BleController.is_updating = false;
                return;
            }
            LastCharacteristicValue = CharacteristicValue;
            // Parsing can be turned off from the debug menu, while the accepted value is still
            // tracked.
            if (!MainWifiController.popupSecretDebugMenu.debug_ignore_returns)
                GetValuesFromReturn(CharacteristicValue);
            MainWifiController.BleController.is_updating = false;
        }

    }
}
