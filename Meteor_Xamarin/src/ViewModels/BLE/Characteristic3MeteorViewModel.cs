/*
 * Handles updates for BLE characteristic 3 on Meteor hardware. While an update runs, the shared
 * BLE controller is flagged as updating. The base update runs next, then an optional debug alert
 * shows the raw value. The value goes to GetValuesFromReturn only if the shared check accepts it
 * against the last accepted value. Demo mode loads a fixed byte payload into the characteristic
 * and runs the same update.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using Library_Wifi_Xamarin.ViewModels.BLE;

namespace Meteor_Xamarin.ViewModels.BLE
{
    public class Characteristic3MeteorViewModel : Characteristic3ViewModel
    {
        /// <summary>
        /// Holds the last accepted value, which the validity check compares each new value against.
        /// </summary>
        private string LastCharacteristicValue = "";

        public override void DemoMode()
        {
            Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray(
                "000000000000"));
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
                MainWifiController.UserDialogs.Alert("Données reçu de charac 3 en bluetooth : " +
                                                     CharacteristicValue);
            }

            // Both exit paths clear the busy flag, this early one included.
            if (!MainWifiController.CheckValidCharacteristicValue(CharacteristicValue, LastCharacteristicValue))
            {
                MainWifiController.BleController.is_updating = false;
                return;
            }
            LastCharacteristicValue = CharacteristicValue;
            // The debug menu can turn parsing off, leaving only logging and the stored value.
            if (!MainWifiController.popupSecretDebugMenu.debug_ignore_returns)
                GetValuesFromReturn(CharacteristicValue);
            MainWifiController.BleController.is_updating = false;
        }
    }
}
