/*
 * Handles notifications from the third BLE characteristic with no parsing of its own. It runs the
 * base update while BleController.is_updating is raised and can echo the received value in a debug
 * alert.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using Library_Wifi_Xamarin.ViewModels;
using Library_Wifi_Xamarin.ViewModels.BLE;

namespace IxrinixRCplusApplication.ViewModels.BLE
{
    public class Characteristic3IxrinixWilViewModelBle  : Characteristic3ViewModel
    {
        private string LastCharacteristicValue = "";

        public override void UpdateValues()
        {
            MainWifiController.BleController.is_updating = true;
            base.UpdateValues();
            if (MainWifiController.popupSecretDebugMenu.debug_show_ble_return)
            {
                MainWifiController.UserDialogs.Alert("Données reçu de charac 3 en bluetooth : " + CharacteristicValue);
            }
            // A null or empty value ends the pass here with the flag lowered, so the steps below
            // run only for a non-empty payload.
            if (CharacteristicValue == null || CharacteristicValue == "" || LastCharacteristicValue == CharacteristicValue)
            {
                MainWifiController.BleController.is_updating = false;
                return;
            }

            MainWifiController.BleController.is_updating = true;
            base.UpdateValues();
            MainWifiController.BleController.is_updating = false;
        }
    }
}
