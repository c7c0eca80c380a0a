/*
 * Loads the characteristics of one BLE service into a bindable list and holds one view model for
 * each known characteristic. The constructor creates all child view models up front, so none is
 * null when a view binds. LoadCharacteristics then fills Characteristics from whatever service it
 * is given.
 */
using Library_BLE_Xamarin.ViewModels;
using MvvmCross.Platform;
using Plugin.BLE.Abstractions.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
    public class CharacteristicListViewModel : BaseViewModel
    {
        private IList<ICharacteristic> _characteristics;
        /// <summary>
        /// The setter is private, so only LoadCharacteristics replaces the list. The list stays
        /// null until the first successful load.
        /// </summary>
        public IList<ICharacteristic> Characteristics {
            get    { return _characteristics; }
            private set { SetProperty(ref _characteristics, value); }   } // Getter et Setter LDe la liste des charactértistiques

        public Characteristic1ViewModel Characteristic1 { get; set; }
        public Characteristic2ViewModel Characteristic2 { get; set; }
        public Characteristic3ViewModel Characteristic3 { get; set; }
        public Characteristic4ViewModel Characteristic4{ get; set; }


        /// <summary>
        /// CharacteristicMLDP and CharacteristicDeviceName are two separate
        /// CharacteristicDetailViewModel instances, so values set on one are not seen by the other.
        /// </summary>
        public CharacteristicDetailViewModel CharacteristicMLDP { get; private set; }
        public CharacteristicFirmwareRevisionViewModel CharacteristicFirmwareRevision { get; private set; }
        public CharacteristicHardwareRevisionViewModel CharacteristicHardwareRevision { get; private set; }
        public CharacteristicSoftwareRevisionViewModel CharacteristicSoftwareRevision { get; private set; }
        public CharacteristicDetailViewModel CharacteristicDeviceName { get; private set; }
        
        public CharacteristicListViewModel()
        {
            Characteristic1 = new Characteristic1ViewModel();
            Characteristic2 = new Characteristic2ViewModel();
            Characteristic3 = new Characteristic3ViewModel();
            Characteristic4 = new Characteristic4ViewModel();
            CharacteristicMLDP = new CharacteristicDetailViewModel();
            CharacteristicFirmwareRevision = new CharacteristicFirmwareRevisionViewModel();
            CharacteristicSoftwareRevision = new CharacteristicSoftwareRevisionViewModel();
            CharacteristicHardwareRevision = new CharacteristicHardwareRevisionViewModel();
            CharacteristicDeviceName = new CharacteristicDetailViewModel();
        }

        public async Task LoadCharacteristics(IService service)
        {
            try
            {
                var result = await service.GetCharacteristicsAsync(); //Récupère la liste des charactéristiques d'un service spécifique
                // Copying into a new List means the property never shares the collection returned
                // by the service and gets a fresh reference on each load.
                Characteristics = new List<ICharacteristic>(result);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. The awaiting caller completes normally,
                // and Characteristics keeps its previous value, or null after a first failed load.
                Mvx.Trace("Error while loading characteristics: " + ex.Message);
            }
        }
    }
}
