/*
 * Turns on value-change notifications for the bound BLE characteristic of this view model and logs
 * its properties at each stage. StartUpdates first logs the characteristic, then attaches
 * CharacteristicOnValueUpdated to its ValueUpdated event, logs again, asks the device to start
 * sending updates, and logs a third time. Any exception in these steps is reported to App Center
 * and shown to the user as an error dialog.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Library_Wifi_Xamarin.Controllers;
using Plugin.BLE.Abstractions.Extensions;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    public partial class CharacteristicBleDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Returns once StartUpdatesAsync completes or a failure has been reported; errors never
        /// propagate to the caller.
        /// </summary>
        private async Task StartUpdates()
        {
            // Tags every log line and keeps the label in step if the method is renamed.
            string methodName = nameof(StartUpdates);
            try
            {
               // The same seven properties are logged before subscribing, after subscribing and
               // after starting updates, so the three snapshots can be compared; a null
               // Characteristic already throws here and lands in the catch.
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Id);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Name);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Service);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.StringValue);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Uuid);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Value);

                // The handler is attached before updates start, so a value the device sends right
                // after StartUpdatesAsync is not missed.
                Characteristic.ValueUpdated += CharacteristicOnValueUpdated;

               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Id);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Name);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Service);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.StringValue);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Uuid);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Value);

                // Asks the device to begin pushing changes; from here new values arrive through
                // the handler attached above.
                await Characteristic.StartUpdatesAsync();

               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Id);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Name);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Service);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.StringValue);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Uuid);
               DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", Characteristic.Value);
            }
            catch (Exception ex)
            {
                // Reporting comes before the dialog, and only the exception message is shown to
                // the user.
                AppCenterController.SendInformationToAppCenterAsync(ex);
                MainWifiController.UserDialogs.ShowError(ex.Message, 2000);
            }
        }

    }
}
