/*
 * Parses the first character of the decoded software revision characteristic as a number into
 * ConfigurationController.SoftwareVersion. DemoMode feeds a fixed value through the same update.
 */
using System;
using System.Globalization;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using MvvmCross.Platform;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    /// <summary>
    /// CharacteristicSoftwareRevisionView ViewModel
    /// </summary>
    public class CharacteristicSoftwareRevisionViewModel : CharacteristicDetailViewModel
    {
        #region DemoMode

        /// <summary>
        /// DemoMode
        /// </summary>
        public override void DemoMode()
        {
            Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray("303139")); // 019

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

            try
            {
                ConfigurationController.SoftwareVersion = Convert.ToDouble(CharacteristicValueHexToAscii.Substring(0, 1), CultureInfo.InvariantCulture);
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
