/*
 * Binds the characteristics of one BLE service to the view models that characteristicListVM holds.
 * Each Subscribe method loads the service's characteristics and matches each one by lowercased
 * UUID against a ConfigurationController constant. A match is then read or subscribed, and its
 * view model is refreshed. Only the four-characteristic path attaches ValueUpdated handlers, and
 * every notification from them reaches the overridable Update hook. The ZALLAZO and MLDP paths
 * pass failures on to the caller, while the device-info and device-name paths drop them silently.
 */
using System;
using Plugin.BLE;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Library_BLE_Xamarin.Controllers;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
	public class ServiceDetailViewModel : BaseViewModel
    {
        //variable private
        Library_BLE_Xamarin.Controllers.Proj _projector;

        //variable public
        public IService Service { get; set; }
        /// <summary>
        /// These pass straight through to Service, so Service has to be set before any of them is
        /// read.
        /// </summary>
        public Guid Id => Service.Id;
        public bool IsPrimary => Service.IsPrimary;
        public string Name => Service.Name;

        /// <summary>
        /// Three independent time-slot view models, created once in the constructor and never
        /// replaced here.
        /// </summary>
        public TimeSlotViewModel timeslot_filtration { get; set; }
        public TimeSlotViewModel timeslot_lights { get; set; }
        public TimeSlotViewModel timeslot_aux1 { get; set; }

        /// <summary>
        /// Raises a change notification only when a different projector object is assigned.
        /// </summary>
        public Library_BLE_Xamarin.Controllers.Proj Projector
        {
            get { return _projector; }
            set
            {
                if (value != _projector)
                {
                    _projector = value;
                    RaisePropertyChanged(() => Projector);
                }
            }
        }
        /// <summary>
        /// Holds the characteristic view models that every Subscribe method fills. The setter is
        /// private, so this object stays the one created in the constructor.
        /// </summary>
        public CharacteristicListViewModel characteristicListVM { get; private set; }

        public ServiceDetailViewModel()
		{
            characteristicListVM = new CharacteristicListViewModel();
            timeslot_filtration = new TimeSlotViewModel();
            timeslot_lights = new TimeSlotViewModel();
            timeslot_aux1 = new TimeSlotViewModel();
        }

		/// <summary>
		/// Connects up to four characteristics to Characteristic1 through Characteristic4.
		/// Characteristics whose UUID matches none of the four constants are ignored.
		/// </summary>
		public async Task SubscribeCharacteristicsZALLAZO(IService service)
		{
            try
            {
                //Get characteristics
                await characteristicListVM.LoadCharacteristics(service);

                //Affectation characteristics
                foreach (ICharacteristic characteristic in characteristicListVM.Characteristics)
                {
                    //Build characteristic ZALLAZO
                    if (characteristic.Id.ToString().ToLower() == ConfigurationController.ZALLAZO_CHARACTERISTIC_ONE_UUID_STRING.ToLower())
                    {
                        // Order per match: attach the characteristic, read its current value,
                        // start notifications, hook the change handler, then refresh the displayed
                        // values from the read value.
                        characteristicListVM.Characteristic1.Characteristic = characteristic;
						await characteristicListVM.Characteristic1.ReadValueAsync();
						await characteristicListVM.Characteristic1.StartUpdates();
						// Sender and arguments are dropped, so a notification from any of the four
						// characteristics ends in the same Update call.
						characteristicListVM.Characteristic1.Characteristic.ValueUpdated += (o, args) => { CharacteristicValueUpdated(o, args); };
						characteristicListVM.Characteristic1.UpdateValues();
					}
					else if (characteristic.Id.ToString().ToLower() == ConfigurationController.ZALLAZO_CHARACTERISTIC_TWO_UUID_STRING.ToLower())
					{
						characteristicListVM.Characteristic2.Characteristic = characteristic;
						await characteristicListVM.Characteristic2.ReadValueAsync();
						await characteristicListVM.Characteristic2.StartUpdates();
						characteristicListVM.Characteristic2.Characteristic.ValueUpdated += (o, args) => { CharacteristicValueUpdated(o, args); };
						characteristicListVM.Characteristic2.UpdateValues();
					}
					else if (characteristic.Id.ToString().ToLower() == ConfigurationController.ZALLAZO_CHARACTERISTIC_THREE_UUID_STRING.ToLower())
					{
						characteristicListVM.Characteristic3.Characteristic = characteristic;
						await characteristicListVM.Characteristic3.ReadValueAsync();
						await characteristicListVM.Characteristic3.StartUpdates();
						characteristicListVM.Characteristic3.Characteristic.ValueUpdated += (o, args) => { CharacteristicValueUpdated(o, args); };
						characteristicListVM.Characteristic3.UpdateValues();
					}
					else if (characteristic.Id.ToString().ToLower() == ConfigurationController.ZALLAZO_CHARACTERISTIC_FOUR_UUID_STRING.ToLower())
					{
						characteristicListVM.Characteristic4.Characteristic = characteristic;
						await characteristicListVM.Characteristic4.ReadValueAsync();
						await characteristicListVM.Characteristic4.StartUpdates();
						characteristicListVM.Characteristic4.Characteristic.ValueUpdated += (o, args) => { CharacteristicValueUpdated(o, args); };
						characteristicListVM.Characteristic4.UpdateValues();
					}

				}
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so the caller sees why subscribing
                // failed.
                throw;
            }
        }
        /// <summary>
        /// Connects only the MLDP data characteristic. It starts notifications and refreshes values
        /// but does no initial read and attaches no ValueUpdated handler here.
        /// </summary>
        public async Task SubscribeCharacteristicsMLDP(IService service)
        {
            try
            {
                //Get characteristics
                await characteristicListVM.LoadCharacteristics(service);

                // Any exception here stops the loop and goes on to the caller, whose connection
                // then fails.
                foreach (ICharacteristic characteristic in characteristicListVM.Characteristics)
                {
                    //Build characteristic MLDP
                    if (characteristic.Id.ToString().ToLower() == ConfigurationController.MLDP_DATA_PRIVATE_CHAR.ToLower())
                    {
                        characteristicListVM.CharacteristicMLDP.Characteristic = characteristic;
                        await characteristicListVM.CharacteristicMLDP.StartUpdates();
                        characteristicListVM.CharacteristicMLDP.UpdateValues();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Reads the firmware, hardware and software revision characteristics once each. It starts
        /// no notifications, so these values change only on another call.
        /// </summary>
        public async Task SubscribeCharacteristicsDeviceInfo(IService service)
        {
            try
            {
                //Get characteristics
                await characteristicListVM.LoadCharacteristics(service);

                // A failure ends this loop inside the empty catch below. Characteristics after the
                // failing one are not read, and the caller still sees a completed task.
                foreach (ICharacteristic characteristic in characteristicListVM.Characteristics)
                {
                    //Build characteristic DeviceInfo
                    if (characteristic.Id.ToString().ToLower() == ConfigurationController.FIRMWARE_REVISION_STRING_CHAR.ToLower())
                    {
                        characteristicListVM.CharacteristicFirmwareRevision.Characteristic = characteristic;
                        await characteristicListVM.CharacteristicFirmwareRevision.ReadValueAsync();
                        characteristicListVM.CharacteristicFirmwareRevision.UpdateValues();

                    }
                    else if (characteristic.Id.ToString().ToLower() == ConfigurationController.HARDWARE_REVISION_STRING_CHAR.ToLower())
                    {
                        characteristicListVM.CharacteristicHardwareRevision.Characteristic = characteristic;
                        await characteristicListVM.CharacteristicHardwareRevision.ReadValueAsync();
                        characteristicListVM.CharacteristicHardwareRevision.UpdateValues();
					}
					else if (characteristic.Id.ToString().ToLower() == ConfigurationController.SOFTWARE_REVISION_STRING_CHAR.ToLower())
					{
						characteristicListVM.CharacteristicSoftwareRevision.Characteristic = characteristic;
						await characteristicListVM.CharacteristicSoftwareRevision.ReadValueAsync();
						characteristicListVM.CharacteristicSoftwareRevision.UpdateValues();
					}
				}
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Reads the device name characteristic once. Any failure is swallowed, and the caller gets
        /// a completed task.
        /// </summary>
        public async Task SubscribeCharacteristicsDeviceName(IService service)
        {
            try
            {
                //Get characteristics
                await characteristicListVM.LoadCharacteristics(service);

                foreach (ICharacteristic characteristic in characteristicListVM.Characteristics)
                {
                    //Device Name
                    if (characteristic.Id.ToString().ToLower() == ConfigurationController.DEVICE_NAME_CHAR.ToLower())
                    {
                        characteristicListVM.CharacteristicDeviceName.Characteristic = characteristic;
                        await characteristicListVM.CharacteristicDeviceName.ReadValueAsync();
                        characteristicListVM.CharacteristicDeviceName.UpdateValues();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

		/// <summary>
		/// Handler shared by the four-characteristic path; it turns every value notification into a
		/// call to Update.
		/// </summary>
		protected void CharacteristicValueUpdated(object sender, Plugin.BLE.Abstractions.EventArgs.CharacteristicUpdatedEventArgs e)
		{
            Update();
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to react to value changes.
        /// </summary>
        public virtual void Update() { }
    }
}
