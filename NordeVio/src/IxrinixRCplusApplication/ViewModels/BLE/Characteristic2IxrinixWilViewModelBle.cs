/*
 * Handles notifications from the second BLE characteristic without parsing them. It raises
 * BleController.is_updating, runs the base update, shows the value in an alert when the debug
 * menu's BLE-return switch is on, then lowers the flag. DemoMode sends a fixed payload through
 * this path.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using Library_Wifi_Xamarin.ViewModels.BLE;


namespace IxrinixRCplusApplication.ViewModels.BLE
{
    public class Characteristic2IxrinixWilViewModelBle : Characteristic2ViewModel
    {
        private string LastCharacteristicValue = "";

        public override void DemoMode()
        {
            Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray("00000000000000000000000000000000000010"));
            UpdateValues();
        }
        public override void UpdateValues()
        {
            MainWifiController.BleController.is_updating = true;
            base.UpdateValues();
            if (MainWifiController.popupSecretDebugMenu.debug_show_ble_return)
            {
                MainWifiController.UserDialogs.Alert("Données reçu de charac 2 en bluetooth : " + CharacteristicValue);
            }
            MainWifiController.BleController.is_updating = false;
        }
    }
}
