/*
 * Reads a firmware-revision characteristic as ASCII and stores it in the shared configuration,
 * with the format chosen by the connected hardware. Demo mode feeds a fixed hex payload through
 * the same path.
 */
using Library_Wifi_Xamarin.Controllers;
using System;
using System.Globalization;
using MvvmCross.Platform;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    public class CharacteristicFirmwareRevisionViewModel : CharacteristicDetailViewModel
    {
        public override void DemoMode()
        {
            // Builds the characteristic from fixed hex bytes and then reuses UpdateValues, so demo
            // data is parsed exactly like device data.
            Characteristic = new Models.CharacteristicZALLAZO(FormulaController.StringToByteArray("302E32"));
            UpdateValues();
        }

        public override void UpdateValues()
        {
            base.UpdateValues();

            try
            {
                // Only IxrinixRCplus stores the value as a number. All other hardware keeps it as
                // text.
                if (ConfigurationController.Hardware == Hardwares.IxrinixRCplus)
                {
                    // Invariant culture keeps '.' as the decimal separator whatever the phone's
                    // locale. Text that does not parse throws FormatException, which is caught
                    // below, and FirmwareVersion then keeps its old value.
                    ConfigurationController.FirmwareVersion = Convert.ToDouble(CharacteristicValueHexToAscii, CultureInfo.InvariantCulture);
                    MainWifiController.MainPage.GenerateToolbarItems();
                }
                else
                    ConfigurationController.DisplayNumber = CharacteristicValueHexToAscii.Remove(0, 1);
            }
            catch (Exception e)
            {
                // Failures here include Remove on an empty string. The report is started without
                // being awaited, so UpdateValues returns at once.
                AppCenterController.SendInformationToAppCenterAsync(e);
                Mvx.Trace("Error while UpdateValues: " + e.Message);
            }
        }
    }
}
