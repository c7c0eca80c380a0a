/*
 * Exposes, as view-model properties, the device lists and controllers held by the static
 * MainWifiController, so every derived view model works on the same shared instances. The adapter
 * constructor puts the injected Bluetooth adapter on that shared BleController, replacing any
 * adapter set before. The two Show methods navigate through MvvmCross.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.ViewModels.BLE;
using Library_Wifi_Xamarin.ViewModels.Wifi;
using MvvmCross.Core.ViewModels;
using Plugin.BLE.Abstractions.Contracts;

namespace Library_Wifi_Xamarin.ViewModels
{
    /// <summary>
    /// Base of the main and settings view models: gives the views the instances MainWifiController holds.
    /// </summary>
    public class MvxNotifyViewModel : MvxViewModel
    {
        public MvxNotifyViewModel()
        {
        }

        public MvxNotifyViewModel(IAdapter adapter)
        {
            MainWifiController.BleController.Adapter = adapter;
        }

        /// <summary>
        /// Expression-bodied, so each read goes back to MainWifiController; a controller replaced
        /// there shows through here, since no copy is kept.
        /// </summary>
        public DeviceBleListViewModel DeviceBleListVM => MainWifiController.BleController.DeviceBleListVM;
        public DeviceWifiListViewModel DeviceWifiListVM => MainWifiController.WifiController.DeviceWifiListVM;
        public TranslatorController Translator => MainWifiController.Translator;
        public LocationController Location => MainWifiController.Location;

        public void ShowSettings() => ShowViewModel<SettingsViewModel>();
        public void ShowVelviriaSettings() => ShowViewModel<VelviriaSettingsViewModel>();
    }
}
