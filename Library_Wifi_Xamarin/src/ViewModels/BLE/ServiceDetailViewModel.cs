/*
 * Wraps one Bluetooth LE service for display and connects to the characteristics the app knows
 * about. Each Subscribe method loads the service's characteristics into the shared
 * characteristicListVM and matches each one by lowercase UUID string against values from
 * ConfigurationController. It stores each match in a named slot of that list view model and reads
 * it. Some slots also get live notifications. For the four ZALLAZO slots, notifications go through
 * CharacteristicValueUpdated to the virtual Update hook. Every Subscribe method catches its own
 * exceptions and reports them to AppCenterController, so awaiting one never throws.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Library_Wifi_Xamarin;
using Library_Wifi_Xamarin.Controllers;
using Microsoft.AppCenter.Crashes;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    /// <summary>
    /// View model for one BLE service, exposing its identity, three time-slot child view models, a
    /// projector object and the characteristic slots filled by the Subscribe methods.
    /// </summary>
    public class ServiceDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing field for Projector; written only through the property setter so change
        /// notification stays consistent.
        /// </summary>
        private Controllers.Proj _projector;
        /// <summary>
        /// Set by the caller before binding; Id, IsPrimary and Name read straight through it, so
        /// reading them while Service is null throws NullReferenceException.
        /// </summary>
        public IService Service { get; set; }
        public Guid Id => Service.Id;
        public bool IsPrimary => Service.IsPrimary;
        public string Name => Service.Name;

        /// <summary>
        /// Created in the constructor, so bindings to these three never start from null.
        /// </summary>
        public TimeSlotViewModel timeslot_filtration { get; set; }
        public TimeSlotViewModel timeslot_lights { get; set; }
        public TimeSlotViewModel timeslot_aux1 { get; set; }

        public Proj Projector
        {
            get => _projector;
            set
            {
                // Assigning a value equal by != to the current one changes nothing and raises no
                // PropertyChanged, so bound views are not refreshed for a no-op set.
                if (value != _projector)
                {
                    _projector = value;
                    RaisePropertyChanged(() => Projector);
                }
            }
        }

        /// <summary>
        /// Assigned only in the constructor, so all four Subscribe methods share this one instance.
        /// Each method first loads the given service's characteristics into it and then iterates
        /// its Characteristics.
        /// </summary>
        public CharacteristicListViewModel characteristicListVM { get; private set; }

        #region Constructors
        /// <summary>
        /// Builds every child view model up front so the Subscribe methods and bindings can
        /// dereference them without null checks.
        /// </summary>
        public ServiceDetailViewModel()
        {
            characteristicListVM = new CharacteristicListViewModel();
            timeslot_filtration = new TimeSlotViewModel();
            timeslot_lights = new TimeSlotViewModel();
            timeslot_aux1 = new TimeSlotViewModel();
        }
        #endregion

        #region "Manage subscription"
        /// <summary>
        /// Matches up to four characteristics to slots 1–4. For each, it sets the slot's
        /// Characteristic, reads the initial value and starts updates. It then attaches
        /// CharacteristicValueUpdated and calls UpdateValues. Any other characteristic is logged as
        /// an error along with the four expected UUIDs, and the loop moves on.
        /// </summary>
        public async Task SubscribeCharacteristicsZALLAZO(IService service)
        {   
            var method = "SubscribeCharacteristicsZALLAZO";
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "SubscribeCharacteristicsZALLAZO BEGIN");
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "service ", service);
            try
            {
                await characteristicListVM.LoadCharacteristics(service);

                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "service ", service);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "service.Id ", service.Id);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "service.IsPrimary ", service.IsPrimary);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "service.Name ", service.Name);
                // Count() is the LINQ extension, so this enumerates the whole Characteristics
                // sequence once just to log its size.
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "Characteristics count ", characteristicListVM.Characteristics.Count());

                foreach (var charac in characteristicListVM.Characteristics)
                {
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "charac", charac);
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "charac.Id", charac.Id);
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "charac.Name", charac.Name);
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "charac.Properties", charac.Properties);
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "charac.Service", charac.Service);
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "charac.StringValue", charac.StringValue);
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "charac.Uuid", charac.Uuid);
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "charac.Value", charac.Value);

                    // Both sides are lowercased before comparing. Guid.ToString() yields the
                    // hyphenated 36-character form with no braces, so the configured string must
                    // use that layout in any case. "A1B2C3D4-0000-0000-0000-000000000001" matches,
                    // but "{a1b2c3d4-...}" would never match and falls to the error branch.
                    if(charac.Id.ToString().ToLower()
                        ==
                       ConfigurationController.ZALLAZO_CHARACTERISTIC_ONE_UUID_STRING.ToLower())
                    {
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "characteristic 1 found");
                        // The slot's Characteristic must be set before the steps below, because
                        // the handler on the next lines is attached through this same property.
                        characteristicListVM.Characteristic1.Characteristic = charac;
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ReadValueAsync 1");
                        await characteristicListVM.Characteristic1.ReadValueAsync();

                        // Starts notifications from the device for this characteristic; after the
                        // handler is attached, each notification reaches
                        // CharacteristicValueUpdated and so Update.
                        await characteristicListVM.Characteristic1.StartUpdates();

                        characteristicListVM.Characteristic1.Characteristic.ValueUpdated += CharacteristicValueUpdated;
                        // Called last, after the initial read and after the handler is attached.
                        characteristicListVM.Characteristic1.UpdateValues();
                    }
                    else if (charac.Id.ToString().ToLower()
                             ==
                             ConfigurationController.ZALLAZO_CHARACTERISTIC_TWO_UUID_STRING.ToLower())
                    {
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "characteristic 2 found");
                        // Same sequence as slot 1: assign, read, start updates, attach the
                        // handler, then UpdateValues, with a trace line before each step.
                        characteristicListVM.Characteristic2.Characteristic = charac;
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ReadValueAsync 2");
                        await characteristicListVM.Characteristic2.ReadValueAsync();

                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "StartUpdates 2");
                        await characteristicListVM.Characteristic2.StartUpdates();

                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "CharacteristicValueUpdated 2");
                        characteristicListVM.Characteristic2.Characteristic.ValueUpdated += CharacteristicValueUpdated;
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "UpdateValues 2");
                        characteristicListVM.Characteristic2.UpdateValues();

                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "characteristic 2 end");
                    }
                    else if (charac.Id.ToString().ToLower()
                            ==
                            ConfigurationController.ZALLAZO_CHARACTERISTIC_THREE_UUID_STRING.ToLower())
                    {
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "characteristic 3 found");
                        // Same sequence as slot 1 for the third configured UUID.
                        characteristicListVM.Characteristic3.Characteristic = charac;
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ReadValueAsync 3");
                        await characteristicListVM.Characteristic3.ReadValueAsync();

                        await characteristicListVM.Characteristic3.StartUpdates();

                        characteristicListVM.Characteristic3.Characteristic.ValueUpdated += CharacteristicValueUpdated;
                        characteristicListVM.Characteristic3.UpdateValues();
                    }
                    else if (charac.Id.ToString().ToLower()
                            ==
                            ConfigurationController.ZALLAZO_CHARACTERISTIC_FOUR_UUID_STRING.ToLower())
                    {
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "characteristic 4 found");
                        // Same sequence as slot 1 for the fourth configured UUID.
                        characteristicListVM.Characteristic4.Characteristic = charac;
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ReadValueAsync 4");
                        await characteristicListVM.Characteristic4.ReadValueAsync();

                        await characteristicListVM.Characteristic4.StartUpdates();

                        characteristicListVM.Characteristic4.Characteristic.ValueUpdated += CharacteristicValueUpdated;
                        characteristicListVM.Characteristic4.UpdateValues();
                    }
                    else
                    {
                        // Prints the unmatched id beside all four expected lowercase UUIDs so a
                        // format or value mismatch can be seen side by side.
                        DebugController.PrintToConsole(GetType().Name, method, "ERROR", "charac X", charac.Id.ToString().ToLower());
                        DebugController.PrintToConsole(GetType().Name, method, "ERROR", "charac 1", ConfigurationController.ZALLAZO_CHARACTERISTIC_ONE_UUID_STRING.ToLower());
                        DebugController.PrintToConsole(GetType().Name, method, "ERROR", "charac 2", ConfigurationController.ZALLAZO_CHARACTERISTIC_TWO_UUID_STRING.ToLower());
                        DebugController.PrintToConsole(GetType().Name, method, "ERROR", "charac 3", ConfigurationController.ZALLAZO_CHARACTERISTIC_THREE_UUID_STRING.ToLower());
                        DebugController.PrintToConsole(GetType().Name, method, "ERROR", "charac 4", ConfigurationController.ZALLAZO_CHARACTERISTIC_FOUR_UUID_STRING.ToLower());
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception from loading, reading or starting updates ends the loop, so later
                // characteristics stay unassigned. The exception is not rethrown, so the caller's
                // await completes normally. This reporting call is not awaited.
                AppCenterController.SendInformationToAppCenterAsync(exception);
                DebugController.PrintToConsole(GetType().Name, method, "EXCEP", "exception.Data", exception.Data);
                DebugController.PrintToConsole(GetType().Name, method, "EXCEP", "exception.HelpLink", exception.HelpLink);
                DebugController.PrintToConsole(GetType().Name, method, "EXCEP", "exception.HResult", exception.HResult);
                DebugController.PrintToConsole(GetType().Name, method, "EXCEP", "exception.InnerException", exception.InnerException);
                DebugController.PrintToConsole(GetType().Name, method, "EXCEP", "exception.Message", exception.Message);
                DebugController.PrintToConsole(GetType().Name, method, "EXCEP", "exception.Source", exception.Source);
                DebugController.PrintToConsole(GetType().Name, method, "EXCEP", "exception.StackTrace", exception.StackTrace);

                // Only this method's failure path clears the shared is_updating flag on
                // BleController; the success path and the other Subscribe methods leave it
                // untouched.
                MainWifiController.BleController.is_updating = false;
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "is_updating", MainWifiController.BleController.is_updating);
            }
        }


        /// <summary>
        /// Binds the single MLDP data characteristic: assigns it, starts updates and calls
        /// UpdateValues without an initial read. No ValueUpdated handler is attached here, so its
        /// notifications do not call Update. Characteristics with other UUIDs are skipped silently.
        /// </summary>
        public async Task SubscribeCharacteristicsMLDP(IService service)
        {
            var method = "SubscribeCharacteristicsMLDP";

            try
            {
                await characteristicListVM.LoadCharacteristics(service);

                foreach (var charac in characteristicListVM.Characteristics)
                {
                    // Same lowercase string comparison as above, against MLDP_DATA_PRIVATE_CHAR.
                    if (charac.Id.ToString().ToLower()
                        ==
                        ConfigurationController.MLDP_DATA_PRIVATE_CHAR.ToLower())
                    {
                        characteristicListVM.CharacteristicMLDP.Characteristic = charac;
                        await characteristicListVM.CharacteristicMLDP.StartUpdates();

                        characteristicListVM.CharacteristicMLDP.UpdateValues();

                        // Logs the slot's value right after UpdateValues.
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ServiceDetailViewModel.CharacteristicMLDP: ", characteristicListVM.CharacteristicMLDP.CharacteristicValue);
                    }
                }
            }
            catch (Exception exception)
            {
                // Failures are only reported and logged; unlike the ZALLAZO path, is_updating is
                // not reset here.
                AppCenterController.SendInformationToAppCenterAsync(exception);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "Problem to get and subscribe characteristics: ", exception.Message);
            }
        }

        /// <summary>
        /// Reads the four device-information strings (firmware, hardware, model number, software
        /// revision) once each. There is no StartUpdates and no handler, so their values stay as
        /// read until this method runs again. Characteristics that match none of the four are
        /// ignored.
        /// </summary>
        public async Task SubscribeCharacteristicsDeviceInfo(IService service)
        {
            var method = "SubscribeCharacteristicsDeviceInfo";
            try
            {
                await characteristicListVM.LoadCharacteristics(service);

                foreach (var charac in characteristicListVM.Characteristics)
                {
                    if (charac.Id.ToString().ToLower()
                        ==
                        ConfigurationController.FIRMWARE_REVISION_STRING_CHAR.ToLower())
                    {
                        // Assign, then ReadValueAsync, then UpdateValues: the same one-shot
                        // pattern is repeated for each of the four revision and model slots below.
                        characteristicListVM.CharacteristicFirmwareRevision.Characteristic = charac;
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ReadValueAsync", charac.Id.ToString().ToLower());
                        await characteristicListVM.CharacteristicFirmwareRevision.ReadValueAsync();

                        characteristicListVM.CharacteristicFirmwareRevision.UpdateValues();

                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ServiceDetailViewModel.CharacteristicFirmwareRevision: ", characteristicListVM.CharacteristicFirmwareRevision.CharacteristicValue);
                    }
                    else if (charac.Id.ToString().ToLower()
                        ==
                        ConfigurationController.HARDWARE_REVISION_STRING_CHAR.ToLower())
                    {
                        characteristicListVM.CharacteristicHardwareRevision.Characteristic = charac;
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ReadValueAsync", charac.Id.ToString().ToLower());
                        await characteristicListVM.CharacteristicHardwareRevision.ReadValueAsync();

                        characteristicListVM.CharacteristicHardwareRevision.UpdateValues();

                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ServiceDetailViewModel.CharacteristicHardwareRevision: ", characteristicListVM.CharacteristicHardwareRevision.CharacteristicValue);
                    }
                    else if (charac.Id.ToString().ToLower()
                        ==
                        ConfigurationController.MODEL_NUMBER_STRING_CHAR.ToLower())
                    {
                        characteristicListVM.CharacteristicModelNumber.Characteristic = charac;
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ReadValueAsync", charac.Id.ToString().ToLower());
                        await characteristicListVM.CharacteristicModelNumber.ReadValueAsync();

                        characteristicListVM.CharacteristicModelNumber.UpdateValues();

                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "CharacteristicValue", characteristicListVM.CharacteristicModelNumber.CharacteristicValue);
                    }
                    else if (charac.Id.ToString().ToLower()
                        ==
                        ConfigurationController.SOFTWARE_REVISION_STRING_CHAR.ToLower())
                    {
                        characteristicListVM.CharacteristicSoftwareRevision.Characteristic = charac;
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ReadValueAsync", charac.Id.ToString().ToLower());
                        await characteristicListVM.CharacteristicSoftwareRevision.ReadValueAsync();

                        characteristicListVM.CharacteristicSoftwareRevision.UpdateValues();

                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ServiceDetailViewModel.CharacteristicSoftwareRevision: ", characteristicListVM.CharacteristicSoftwareRevision.CharacteristicValue);
                    }
                }
            }
            catch (Exception exception)
            {
                AppCenterController.SendInformationToAppCenterAsync(exception);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "Problem to get and subscribe characteristics: ", exception.Message);
            }
        }

        /// <summary>
        /// Reads the device-name characteristic once into CharacteristicDeviceName, without
        /// starting updates. Other characteristics of the service are ignored, and an exception is
        /// reported and swallowed as in the other methods.
        /// </summary>
        public async Task SubscribeCharacteristicsDeviceName(IService service)
        {
            var method = "SubscribeCharacteristicsDeviceName";

            try
            {
                await characteristicListVM.LoadCharacteristics(service);
                foreach (var charac in characteristicListVM.Characteristics)
                {
                    // Same lowercase string comparison as above, against DEVICE_NAME_CHAR.
                    if(charac.Id.ToString().ToLower() 
                       ==
                       ConfigurationController.DEVICE_NAME_CHAR.ToLower())
                    {
                        characteristicListVM.CharacteristicDeviceName.Characteristic = charac;
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ReadValueAsync DEVICE_NAME_CHAR");
                        await characteristicListVM.CharacteristicDeviceName.ReadValueAsync();

                        characteristicListVM.CharacteristicDeviceName.UpdateValues();

                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "CharacteristicDeviceName", characteristicListVM.CharacteristicDeviceName.CharacteristicValue);
                    }
                }
            }
            catch (Exception exception)
            {
                AppCenterController.SendInformationToAppCenterAsync(exception);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "Problem to get and subscribe characteristics: ", exception.Message);
            }
        }

        #endregion

        #region Value updated
        /// <summary>
        /// Shared ValueUpdated handler for all four ZALLAZO slots. It ignores sender and event
        /// args, so any slot's notification triggers the same Update call, and Update must work out
        /// what changed itself.
        /// </summary>
        protected void CharacteristicValueUpdated(object sender, CharacteristicUpdatedEventArgs e)
        {
            Update();
        }
        #endregion

        #region ViewModel update behaviour
        /// <summary>
        /// Empty hook: in this class a notification has no effect. A derived view model overrides
        /// it to react when any subscribed ZALLAZO characteristic changes.
        /// </summary>
        public virtual void Update()
        {

        }
        #endregion

    }
}
