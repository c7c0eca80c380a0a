/*
 * Handles updates for BLE characteristic 4 on Meteor hardware. Each update logs, sets the shared
 * busy flag and calls the base update. It can show the raw value in a debug alert. It passes the
 * value to GetValuesFromReturn only when the shared check accepts it against the previous accepted
 * value. The busy flag is cleared on every normal exit. Demo mode loads a fixed byte payload and
 * runs it through UpdateValues.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using Library_Wifi_Xamarin.ViewModels.BLE;

namespace Meteor_Xamarin.ViewModels.BLE
{
    public class Characteristic4MeteorViewModel : Characteristic4ViewModel
    {
        /// <summary>
        /// Value accepted by the last successful check, used as the comparison for the next one.
        /// </summary>
        private string LastCharacteristicValue = "";

        public override void DemoMode()
        {
            Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray(
                "00000000000000C6C200A00000"));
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
                MainWifiController.UserDialogs.Alert("Données reçu de charac 4 en bluetooth : " +
                                                     CharacteristicValue);
            }

            // On rejection the busy flag must be cleared here, because the return skips the final
            // reset.
            if (!MainWifiController.CheckValidCharacteristicValue(CharacteristicValue, LastCharacteristicValue))
            {
                MainWifiController.BleController.is_updating = false;
                return;
            }
            LastCharacteristicValue = CharacteristicValue;
            // Parsing can be switched off from the debug menu without changing how values are
            // tracked.
            if (!MainWifiController.popupSecretDebugMenu.debug_ignore_returns)
                GetValuesFromReturn(CharacteristicValue);
            MainWifiController.BleController.is_updating = false;
        }
    }
}
