/*
 * Copies a test characteristic's ASCII value into ConfigurationController.SSIDTest, and demo mode
 * feeds a fixed one-byte payload through the same update.
 */
using Library_Wifi_Xamarin.Controllers;
using System;
using MvvmCross.Platform;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    public class CharacteristicSSIDTestViewModel : CharacteristicDetailViewModel
    {
        #region Methods

        public override void DemoMode()
        {
            Characteristic = new Models.CharacteristicZALLAZO(FormulaController.StringToByteArray("31"));
            UpdateValues();
        }
        public override void UpdateValues()
        {
            base.UpdateValues();

            try
            {
                ConfigurationController.SSIDTest = CharacteristicValueHexToAscii;
            }
            catch (Exception e)
            {
                // Errors are reported and traced rather than rethrown. The send is not awaited, so
                // the update returns at once and SSIDTest keeps its previous value.
                AppCenterController.SendInformationToAppCenterAsync(e);
                Mvx.Trace("Error while UpdateValues: " + e.Message);
            }
        }

        #endregion
    }
}
