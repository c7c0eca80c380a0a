/*
 * Holds shared Bluetooth LE state for the app: flags about scanning, updating and writing, plus
 * references to the BLE service, adapter, device list and connected device. isOn reads the current
 * adapter state and reports whether Bluetooth can be treated as on.
 */
using System;
using System.ComponentModel;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Library_Wifi_Xamarin.ViewModels.BLE;
using Acr.UserDialogs;
using Xamarin.Forms;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Microsoft.AppCenter.Crashes;

namespace Library_Wifi_Xamarin.Controllers
{
    public class BluetoothManagerController : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool is_updating { get; set; }
        public bool has_scanned { get; set; }
        public DeviceBleDetailViewModel ConnectedDevice { get; set; }
        public bool can_write { get; set; }
        /// <summary>
        /// Both flags start true, so they read true until set otherwise.
        /// </summary>
        public bool callback_error_scan_again { get; set; } = true;
        public bool isPermissionsLocation { get; set; } = true;

        public IBluetoothLE BluetoothLe { get; set; }
        public IAdapter Adapter { get; set; }
        public DeviceBleListViewModel DeviceBleListVM { get; set; }

        public bool isOn()
        {
            var cFuncName = "isOn";
            // The service comes from the MvvmCross container on every call, not from the
            // BluetoothLe property.
            var ble = Mvx.Resolve<IBluetoothLE>();
            DebugController.PrintToConsole(this.GetType().Name, cFuncName, "INFOS", "ble", ble);

            var state = ble.State;
            DebugController.PrintToConsole(this.GetType().Name, cFuncName, "INFOS", "ble.State", ble.State);

            // The state name is matched as text, so Unknown also counts as on: On returns true,
            // Off returns false.
            if (state.ToString().Contains("On") || state.ToString().Contains("Unknown"))
            {
                return true;
            }
            
            return false;
        }
    }
}
