/*
 * Serves as the entry view model of the Meteor app. Its constructor stores the injected Bluetooth,
 * adapter and dialog services on the static MainWifiController. It then builds the BLE and Wi-Fi
 * device list view models around Meteor-specific detail view models, and later code reaches them
 * through that controller.
 */
using Acr.UserDialogs;
using Library_Wifi_Xamarin.Models;
using Library_Wifi_Xamarin.ViewModels;
using Library_Wifi_Xamarin.ViewModels.BLE;
using Library_Wifi_Xamarin.ViewModels.Wifi;
using Plugin.BLE.Abstractions.Contracts;
using Meteor_Xamarin.ViewModels.BLE;
using Library_Wifi_Xamarin.Controllers;
using Meteor_Xamarin.ViewModels.Wifi;

namespace Meteor_Xamarin.ViewModels
{
    public class MainViewModel : MvxNotifyViewModel
    {
        public MainViewModel(IBluetoothLE ble, IAdapter adapter, IUserDialogs userdialogs) : base(adapter)
        {
            // Hardware is set to Meteor again here, the same value chosen when the app starts.
            ConfigurationController.Hardware = Hardwares.Meteor;
            MainWifiController.BleController.BluetoothLe = ble;
            MainWifiController.BleController.Adapter = adapter;
            MainWifiController.UserDialogs = userdialogs;
            MainWifiController.BleController.DeviceBleListVM = new DeviceBleListViewModel(new ServiceDetailMeteorViewModel());
            MainWifiController.UserDialogs = userdialogs;
            CharacteristicWifiDetailViewModel wifi = new Characteristic1MeteorViewModelWifi();
            MainWifiController.WifiController.DeviceWifiListVM = new DeviceWifiListViewModel(wifi);
        }
    }
}
