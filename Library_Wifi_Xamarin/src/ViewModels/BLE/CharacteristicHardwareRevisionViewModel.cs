/*
 * Copies the decoded hardware revision characteristic into
 * ConfigurationController.HardwareVersion. DemoMode installs a fixed value and then runs the same
 * update path.
 */
using System;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using MvvmCross.Platform;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    /// <summary>
    /// CharacteristicHardwareRevisionView ViewModel
    /// </summary>
    public class CharacteristicHardwareRevisionViewModel : CharacteristicDetailViewModel
    {
        #region DemoMode

        /// <summary>
        /// DemoMode
        /// </summary>
        public override void DemoMode()
        {
            // Demo data comes from a fixed hex string, so UpdateValues can run without a connected
            // device.
            Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray("31"));

            UpdateValues();
        }

        #endregion

        #region Methods

        /// <summary>
        /// UpdateValues
        /// </summary>
        public override void UpdateValues()
        {
            base.UpdateValues();

            // Errors are reported and traced but not rethrown, so a failed decode leaves
            // HardwareVersion at its previous value.
            try
            {
                ConfigurationController.HardwareVersion = CharacteristicValueHexToAscii;
            }
            catch (Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);
                Mvx.Trace("Error while UpdateValues: " + ex.Message);
            }
        }

        #endregion
    }
}
