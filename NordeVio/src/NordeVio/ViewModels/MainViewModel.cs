/*
 * Builds the main view model by handing the injected Bluetooth LE service, adapter and dialog
 * service to MainWifiController, then giving its BLE and Wi-Fi controllers their device list view
 * models.
 */
using Acr.UserDialogs;
using IxrinixRCplusApplication.ViewModels.BLE;
using Library_Wifi_Xamarin;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using Library_Wifi_Xamarin.ViewModels;
using Library_Wifi_Xamarin.ViewModels.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Xamarin.Forms;
using IxrinixRCplusApplication.ViewModels.Wifi;
using Library_Wifi_Xamarin.ViewModels.Wifi;

namespace NordeVio.ViewModels
{
  public class MainViewModel : MvxNotifyViewModel
  {
    
    /// <summary>
    /// The adapter goes both to the base class and to the BLE controller, while ble and userdialogs
    /// are stored only on MainWifiController.
    /// </summary>
    public MainViewModel(IBluetoothLE ble, IAdapter adapter, IUserDialogs userdialogs) : base (adapter)
    {
        ConfigurationController.Hardware = Hardwares.IxrinixRcPlusWifi;
        
        MainWifiController.BleController.BluetoothLe = ble;
        MainWifiController.BleController.Adapter = adapter;
        MainWifiController.UserDialogs = userdialogs;


        // Each construction creates a new ServiceDetailIxrinixWilViewModelBle and device list,
        // replacing the list the BLE controller held before.
        MainWifiController.BleController.DeviceBleListVM = new DeviceBleListViewModel(new ServiceDetailIxrinixWilViewModelBle());

        MainWifiController.UserDialogs = userdialogs;
      
        //Wifi

        //Bind Device Wifi as main viewModel for Main Wifi controller
            MainWifiController.WifiController.DeviceWifiListVM =
                new DeviceWifiListViewModel(new Characteristic1IxrinixWilViewModelWifi
                {
                    EC_PROJ = true,
                    color_nr = -2
                });

    }
  }
}
