/*
 * Copies the hardware revision characteristic's text into ConfigurationController.HardwareVersion.
 * Demo mode builds a characteristic from fixed bytes and runs the same update.
 */
using System;
using MvvmCross.Platform;
using Library_BLE_Xamarin.Controllers;
using Library_BLE_Xamarin.Models;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
    public class CharacteristicHardwareRevisionViewModel : CharacteristicDetailViewModel
    {
        /* Example of data in Demo Mode */
        public override void DemoMode()
        {
            // Instanciate a new Characteristic Device Info in Demo Mode
            Characteristic = new CharacteristicZALLAZO((FormulaController.StringToByteArray("31")));
            // Demo data takes the same path as a live read, so it reaches the configuration too.
            UpdateValues();
        }

        public override void UpdateValues()
        {
            base.UpdateValues();

            try
            {
                // The text is stored with no parsing. If reading it throws, the error is only
                // traced and the previous value is kept.
                ConfigurationController.HardwareVersion = CharacteristicValueHexToAscii;
            }
            catch (Exception e)
            {
                Mvx.Trace("Error while UpdateValues: " + e.Message);
            }
        }
    }
}
