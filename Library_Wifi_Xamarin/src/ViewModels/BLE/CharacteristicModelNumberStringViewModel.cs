/*
 * Each value refresh also copies the characteristic's ASCII-decoded value into
 * ConfigurationController.ModelNumber; demo mode supplies a fixed value first.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using MvvmCross.Platform;
using System;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    public class CharacteristicModelNumberStringViewModel : CharacteristicDetailViewModel
    {
        public override void DemoMode() {
            // Demo mode wraps a fixed string's bytes so the normal refresh path runs without a
            // device.
            Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray("METEORXC"));
            UpdateValues();
        }

        public override void UpdateValues()
        {
            base.UpdateValues();
            // A failure here is only traced, so the base update still stands.
            try {
                ConfigurationController.ModelNumber = CharacteristicValueHexToAscii;
            }
            catch (Exception e) {
                Mvx.Trace("Error while UpdateValues: " + e.Message);
            }
        }
    }
}
