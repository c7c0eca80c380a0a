/*
 * Holds the Bluetooth state shared across pages: scan, update and write flags, the Bluetooth and
 * adapter handles, and view models for the connected device and the scanned device list.
 */
using Library_BLE_Xamarin.ViewModels.BLE;
using Plugin.BLE.Abstractions.Contracts;
using System.ComponentModel;

namespace Library_BLE_Xamarin.Controllers
{
    public class BluetoothManagerController : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts true, unlike the other scan flags; location permission also defaults to true.
        /// </summary>
        public bool callback_error_scan_again { get; set; } = true;
        public bool is_updating { get; set; }
        public bool has_scanned { get; set; }
        public bool can_write { get; set; }
        public bool isPermissionsLocation { get; set; } = true;

        public IBluetoothLE BluetoothLe { get; set; }
        public IAdapter Adapter { get; set; }
        public DeviceDetailViewModel ConnectedDevice { get; set; }
        public DeviceListViewModel DeviceListVM { get; set; }
        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
