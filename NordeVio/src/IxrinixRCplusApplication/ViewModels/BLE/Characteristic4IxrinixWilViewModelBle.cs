/*
 * Reads brightness and speed from the fourth BLE characteristic. Two hex characters at offset 30
 * of the value are expanded to a binary string. Its first two bits give the speed level and the
 * next two the brightness level, then the inherited icon helpers refresh the brightness and speed
 * icons. BleController.is_updating is held for the pass.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using Library_Wifi_Xamarin.ViewModels.BLE;

namespace IxrinixRCplusApplication.ViewModels.BLE
{
    public class Characteristic4IxrinixWilViewModelBle : Characteristic4ViewModel
    {
        private string LastCharacteristicValue = "";

        public override void DemoMode()
        {
            Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray("00000000000000000000A00000"));
            UpdateValues();
        }
        public override void UpdateValues()
        {
            MainWifiController.BleController.is_updating = true;
            base.UpdateValues();
            if (MainWifiController.popupSecretDebugMenu.debug_show_ble_return)
            {
                MainWifiController.UserDialogs.Alert("Données reçu de charac 4 en bluetooth : " + CharacteristicValue);
            }
            if (CharacteristicValue == null || CharacteristicValue == "" || LastCharacteristicValue == CharacteristicValue)
            {
                MainWifiController.BleController.is_updating = false;
                return;
            }

            // The value must hold at least 32 characters. For example, a binary string starting
            // "0110" gives EL_SPD 1 from "01" and EL_LUM 2 from "10".
            m2b_conf4 = MainWifiController.Formula.HexToBinary(this.CharacteristicValue.Substring(30, 2));
            switch (this.m2b_conf4.Substring(2, 2))
            {
                case "00":
                    EL_LUM = 0;
                    break;
                case "01":
                    EL_LUM = 1;
                    break;
                case "10":
                    EL_LUM = 2;
                    break;
                case "11":
                    EL_LUM = 3;
                    break;
                default:
                    EL_LUM = 0;
                    break;
            }
            // Speed has three levels; "11" and any unexpected pair fall back to 0. An unexpected
            // brightness pair also falls back to 0.
            switch (this.m2b_conf4.Substring(0, 2))
            {
                case "00":
                    EL_SPD = 0;
                    break;
                case "01":
                    EL_SPD = 1;
                    break;
                case "10":
                    EL_SPD = 2;
                    break;
                default:
                    EL_SPD = 0;
                    break;
            }
            updateBrightnessLightIcon();
            updateSpeedLightIcon();
            MainWifiController.BleController.is_updating = false;
        }
    }
}
