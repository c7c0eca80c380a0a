/*
 * Copies the decoded model-number characteristic into ConfigurationController.ModelNumber, then
 * logs the characteristic's fields and raw bytes in detail. DemoMode installs a fixed value and
 * then runs the same UpdateValues path, so demo data and live data are handled alike.
 */
using System;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using MvvmCross.Platform;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    /// <summary>
    /// CharacteristicModelNumberView ViewModel
    /// </summary>
    public class CharacteristicModelNumberViewModel : CharacteristicDetailViewModel
    {
        #region DemoMode

        /// <summary>
        /// DemoMode
        /// </summary>
        public override void DemoMode()
        {
            Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray("METEORXC"));

            UpdateValues();
        }

        #endregion

        #region Methods

        /// <summary>
        /// UpdateValues
        /// </summary>
        public override void UpdateValues()
        {
            // Used only as the method label in each log line below.
            const string methodName = "UpdateValues";

            // The inherited update runs first, before the values below are read.
            base.UpdateValues();

            try
            {
                // The model number is stored before any logging. An exception thrown by a later
                // log line is caught below and does not undo this assignment.
                ConfigurationController.ModelNumber = CharacteristicValueHexToAscii;

                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "Characteristic", Characteristic);
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "Characteristic.Id", Characteristic.Id);
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "Characteristic.Name", Characteristic.Name);
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "Characteristic.Properties", Characteristic.Properties);
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "Characteristic.Service", Characteristic.Service);
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "Characteristic.StringValue", Characteristic.StringValue);
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "Characteristic.Uuid", Characteristic.Uuid);
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "Characteristic.Value", Characteristic.Value);

                // ICharacteristic.Value is a byte array, so each byte is widened to int and logged
                // as a number from 0 to 255, one entry per byte.
                foreach (int element in Characteristic.Value)
                {
                    DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "element", element);
                }

                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "Characteristic.WriteType", Characteristic.WriteType);

                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "CharacteristicValueDecToAscii", CharacteristicValueDecToAscii);

                // Each element is converted to int, so this loop logs numeric codes rather than
                // text. That makes unexpected or invisible characters easy to spot.
                foreach (int element in CharacteristicValueDecToAscii)
                {
                    DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "element", element);
                }

                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "CharacteristicValueDecToAscii.Length", CharacteristicValueDecToAscii.Length);
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "CharacteristicValueDecToAscii.ToString()", CharacteristicValueDecToAscii.ToString());

                // Read back after the assignment, so the log shows the value actually stored.
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "ConfigurationController.ModelNumber", ConfigurationController.ModelNumber);
            }
            catch (Exception ex)
            {
                // Failures are reported to App Center and traced but not rethrown, so callers such
                // as DemoMode carry on.
                AppCenterController.SendInformationToAppCenterAsync(ex);
                Mvx.Trace("Error while UpdateValues: " + ex.Message);
            }
        }

        #endregion
    }
}
