using System;
using Library_BLE_Xamarin.Models;
using Library_BLE_Xamarin.Controllers;
using MvvmCross.Platform;
using System.Globalization;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
    public class CharacteristicFirmwareRevisionViewModel : CharacteristicDetailViewModel
    {
        /* Example of data in Demo Mode */
        public override void DemoMode()
        {
            // Instanciate a new Characteristic Device Info in Demo Mode
            Characteristic = new CharacteristicZALLAZO((FormulaController.StringToByteArray("302E32")));
            // Demo values go through the same parsing path as real device data.
            UpdateValues();
        }

        /// <summary>
        /// The revision text decides one of two things by hardware type: for IxrinixRCplus it is the
        /// firmware version number and the toolbar is rebuilt; otherwise its first character is
        /// dropped and the rest becomes DisplayNumber.
        /// </summary>
        public override void UpdateValues()
        {
            base.UpdateValues();

            try
            {
                if(ConfigurationController.Hardware == Hardwares.IxrinixRCplus)
                {
                    // Invariant culture keeps "0.2" parsing as 0.2 on phones using a comma decimal
                    // separator; a non-numeric value lands in the catch and leaves FirmwareVersion
                    // as it was.
                    ConfigurationController.FirmwareVersion = Convert.ToDouble((CharacteristicValueHexToAscii), CultureInfo.InvariantCulture);
                    MainController.MainPage.GenerateToolbarItems();
                }
                else
                {
                // An empty value makes Remove throw, which is caught and traced.
                ConfigurationController.DisplayNumber = CharacteristicValueHexToAscii.Remove(0, 1);
                }
            }
            catch(Exception e)
            {
                Mvx.Trace("Error while UpdateValues: " + e.Message);
            }
        }
    }
}
