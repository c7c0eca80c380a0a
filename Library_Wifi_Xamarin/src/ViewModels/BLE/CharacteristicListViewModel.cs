using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using MvvmCross.Platform;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    /// <summary>
    /// Characteristic List ViewModel
    /// </summary>
    public class CharacteristicListViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Replaced as a whole list, never changed in place, so SetProperty raises a single change
        /// notification per load.
        /// </summary>
        IList<ICharacteristic> _characteristics;
        /// <summary>
        /// The characteristics property.
        /// </summary>
        public IList<ICharacteristic> Characteristics
        {
            get { return _characteristics; }
            // The private setter keeps loading inside LoadCharacteristics as the only way to
            // replace the list.
            private set { SetProperty(ref _characteristics, value); }
        }

        /// <summary>
        /// Gets the characteristic 1.
        /// </summary>
        /// <value>The characteristic 1.</value>
        public Characteristic1ViewModel Characteristic1 { get; set; }

        /// <summary>
        /// Gets the characteristic 2.
        /// </summary>
        /// <value>The characteristic 2.</value>
        public Characteristic2ViewModel Characteristic2 { get; set; }

        /// <summary>
        /// Gets the characteristic 3.
        /// </summary>
        /// <value>The characteristic 3.</value>
        public Characteristic3ViewModel Characteristic3 { get; set; }

        /// <summary>
        /// Gets the characteristic 4.
        /// </summary>
        /// <value>The characteristic 4.</value>
        public Characteristic4ViewModel Characteristic4 { get; set; }

        /// <summary>
        /// Gets the characteristic MLDP.
        /// </summary>
        /// <value>The characteristic MLDP.</value>
        public CharacteristicDetailViewModel CharacteristicMLDP { get; private set; }

        /// <summary>
        /// Gets the characteristic firmware revision.
        /// </summary>
        /// <value>The characteristic firmware revision.</value>
        public CharacteristicFirmwareRevisionViewModel CharacteristicFirmwareRevision { get; private set; }

        /// <summary>
        /// Gets the characteristic hardware revision.
        /// </summary>
        /// <value>The characteristic hardware revision.</value>
        public CharacteristicHardwareRevisionViewModel CharacteristicHardwareRevision { get; private set; }

        /// <summary>
        /// Gets the characteristic software revision.
        /// </summary>
        /// <value>The characteristic software revision.</value>
        public CharacteristicSoftwareRevisionViewModel CharacteristicSoftwareRevision { get; private set; }

        /// <summary>
        /// Gets the characteristic model number.
        /// </summary>
        /// <value>The characteristic model number.</value>
        public CharacteristicModelNumberViewModel CharacteristicModelNumber { get; private set; }

        /// <summary>
        /// Gets the characteristic device name.
        /// </summary>
        /// <value>The characteristic device name.</value>
        public CharacteristicDetailViewModel CharacteristicDeviceName { get; private set; }

        #endregion

        #region Contructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="T:Library_Wifi_Xamarin.ViewModels.BLE.CharacteristicListViewModel"/> class.
        /// </summary>
        public CharacteristicListViewModel()
        {
            // All child view models are created eagerly so bindings never see a null property,
            // even before any device is connected.
            Characteristic1 = new Characteristic1ViewModel();
            Characteristic2 = new Characteristic2ViewModel();
            Characteristic3 = new Characteristic3ViewModel();
            Characteristic4 = new Characteristic4ViewModel();

            // MLDP and device name use the base detail view model because they need no conversion
            // into the configuration.
            CharacteristicMLDP = new CharacteristicDetailViewModel();
            CharacteristicFirmwareRevision = new CharacteristicFirmwareRevisionViewModel();
            CharacteristicSoftwareRevision = new CharacteristicSoftwareRevisionViewModel();
            CharacteristicHardwareRevision = new CharacteristicHardwareRevisionViewModel();
            CharacteristicModelNumber = new CharacteristicModelNumberViewModel();
            CharacteristicDeviceName = new CharacteristicDetailViewModel();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the characteristics.
        /// </summary>
        /// <returns>The characteristics.</returns>
        /// <param name="service">Service.</param>
        public async Task LoadCharacteristics(IService service)
        {
            const string methodName = "LoadCharacteristics";

            try
            {
                // Null on the first load, since nothing assigns the list before this method.
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristics", Characteristics);

                // A null service throws here; the catch below reports the exception and leaves
                // Characteristics unchanged.
                var characteristics = await service.GetCharacteristicsAsync();

                // Copying into a new List gives indexed access for the loop and a fresh reference,
                // so the change notification is raised even when the contents match.
                Characteristics = new List<ICharacteristic>(characteristics);

                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristics", Characteristics);
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristics", Characteristics.Count);

                // An empty service gives a zero count and skips the loop, leaving an empty,
                // non-null list.
                for (int i = 0; i < Characteristics.Count; i++)
                {
                    ICharacteristic characteristic = Characteristics[i];

                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", characteristic);
                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", characteristic.Id);
                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", characteristic.Name);
                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", characteristic.Service);
                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", characteristic.StringValue);
                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", characteristic.Uuid);
                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Characteristic", characteristic.Value);
                }
            }
            catch (Exception ex)
            {
                // The exception is reported and swallowed, so callers awaiting this task never see
                // a failure and must check Characteristics themselves.
                AppCenterController.SendInformationToAppCenterAsync(ex);
                Mvx.Trace("Error while loading characteristics: " + ex.Message);
            }
        }

        #endregion
    }
}
