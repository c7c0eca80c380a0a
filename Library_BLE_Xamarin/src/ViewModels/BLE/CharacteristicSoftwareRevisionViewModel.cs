/*
 * Parses the software revision characteristic into ConfigurationController.SoftwareVersion. Demo
 * mode feeds fixed bytes through the same update as a live read.
 */
using System;
using Library_BLE_Xamarin.Models;
using Library_BLE_Xamarin.Controllers;
using MvvmCross.Platform;
using System.Globalization;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
    public class CharacteristicSoftwareRevisionViewModel : CharacteristicDetailViewModel
    {
        /* Example of data in Demo Mode */
        public override void DemoMode()
        {
            // Instanciate a new Characteristic Device Info in Demo Mode
            Characteristic = new CharacteristicZALLAZO((FormulaController.StringToByteArray("303139")));
            UpdateValues();
        }

        public override void UpdateValues()
        {
            base.UpdateValues();

            try
            {
                // Only the first character is parsed, with invariant culture, so a text starting
                // with "2" gives 2.0. Empty text or a non-digit first character throws; the error
                // is traced and SoftwareVersion stays unchanged.
                ConfigurationController.SoftwareVersion = Convert.ToDouble(CharacteristicValueHexToAscii.Substring(0, 1), CultureInfo.InvariantCulture);
            }
            catch(Exception e)
            {
                Mvx.Trace("Error while UpdateValues: " + e.Message);
            }
        }
    }
}
