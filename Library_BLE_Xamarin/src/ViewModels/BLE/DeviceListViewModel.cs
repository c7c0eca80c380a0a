/*
 * Scans for BLE devices through the shared adapter in MainController.BleController, fills
 * DiscoveredDevices from discovery events, and connects automatically when exactly one device
 * answers or through HandleSelectedDevice when several do. Connecting runs ConnectDeviceAsync and
 * then ConnectToServicesAndSubscribeToCharacteristics, which loads services through ServiceListVM
 * and hands the GAP, device-info, ZALLAZO and MLDP services to their view models; the
 * characteristic properties here only read through that tree. When no usable device is found,
 * TryStartScanning offers either a rescan or a demo mode that fills the characteristics with demo
 * values. Writes go out as small JSON objects on the MLDP characteristic, gated by has_refresh and
 * by can_write and is_updating, which are shared with BleController.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Threading;
using System.Text;
using System.Runtime.CompilerServices;

using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Extensions;
using Plugin.DeviceInfo;
using Xamarin.Forms;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Acr.UserDialogs;

using Library_BLE_Xamarin.Models.Storage;
using Library_BLE_Xamarin.Controllers;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
    /// <summary>
    /// The view model of the device list screen; its bindings read Bluetooth and adapter state live
    /// instead of caching it.
    /// </summary>
    public class DeviceListViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing field for many_devices, so the setter can raise a change notification only when
        /// the value differs.
        /// </summary>
        private bool _many_devices;

        /// <summary>
        /// Token for the current scan pass. ScanForDevices creates it, and CleanupCancellationToken
        /// disposes it either after the scan or when the adapter reports a scan timeout.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Token for the "no device found" prompt. TryStartScanning cancels it on entry, so a
        /// prompt still open from an earlier pass is dismissed before the new scan starts.
        /// </summary>
        private CancellationTokenSource _cancellationTokenDemo;
        /// <summary>
        /// Token for the "no connected device" prompt in WriteToDeviceZALLAZO. It is cancelled at
        /// the start of the next write attempt.
        /// </summary>
        private CancellationTokenSource _cancellationTokenWrite;

        public string ToolbarTitle
        {
            get { return _toolbarTitle; }
            set
            {
                // Because of this equality check, bindings are only notified when the title really
                // changes.
                if (value != _toolbarTitle)
                {
                    _toolbarTitle = value;
                    RaisePropertyChanged(() => ToolbarTitle);
                }
            }
        }
        private string _toolbarTitle = "";
        public ObservableCollection<DeviceDetailViewModel> DiscoveredDevices { get; set; } = new ObservableCollection<DeviceDetailViewModel>();
        public ServiceListViewModel ServiceListVM { get; private set; }

        /// <summary>
        /// These pass-through properties walk ServiceListVM on every read, so they always show
        /// whatever service and characteristic objects the tree holds at that moment.
        /// </summary>
        public ServiceDetailViewModel ServiceZALLAZO { get { return ServiceListVM.serviceZALLAZO; } }
        public Characteristic1ViewModel Characteristic1 { get { return ServiceZALLAZO.characteristicListVM.Characteristic1; } }
        public Characteristic2ViewModel Characteristic2 { get { return ServiceZALLAZO.characteristicListVM.Characteristic2; } }
        public Characteristic3ViewModel Characteristic3 { get { return ServiceZALLAZO.characteristicListVM.Characteristic3; } }
        public Characteristic4ViewModel Characteristic4 { get { return ServiceZALLAZO.characteristicListVM.Characteristic4; } }

        public ServiceDetailViewModel ServiceMLDP { get { return ServiceListVM.serviceMLDP; } }
        public CharacteristicDetailViewModel CharacteristicMLDP { get { return ServiceMLDP.characteristicListVM.CharacteristicMLDP; } }

        public ServiceDetailViewModel ServiceDeviceInfo { get { return ServiceListVM.serviceDeviceInfo; } }
        public CharacteristicFirmwareRevisionViewModel CharacteristicFirmwareRevision { get { return ServiceDeviceInfo.characteristicListVM.CharacteristicFirmwareRevision; } }
        public CharacteristicHardwareRevisionViewModel CharacteristicHardwareRevision { get { return ServiceDeviceInfo.characteristicListVM.CharacteristicHardwareRevision; } }
        public CharacteristicSoftwareRevisionViewModel CharacteristicSoftwareRevision { get { return ServiceDeviceInfo.characteristicListVM.CharacteristicSoftwareRevision; } }

        public ServiceDetailViewModel serviceGAP { get { return ServiceListVM.serviceGAP; } }
        public CharacteristicDetailViewModel CharacteristicDeviceName { get { return serviceGAP.characteristicListVM.CharacteristicDeviceName; } }

        /// <summary>
        /// Each instance attaches its handlers to the shared BluetoothLe and Adapter objects, so
        /// adapter events reach it from construction on.
        /// </summary>
        public DeviceListViewModel(ServiceDetailViewModel _serviceccei)
        {
            ServiceListVM = new ServiceListViewModel(_serviceccei);

            MainController.BleController.BluetoothLe.StateChanged += OnStateChanged;
            MainController.BleController.Adapter.DeviceDiscovered += OnDeviceDiscovered;
            MainController.BleController.Adapter.ScanTimeoutElapsed += Adapter_ScanTimeoutElapsed;
            MainController.BleController.Adapter.DeviceDisconnected += OnDeviceDisconnected;
            MainController.BleController.Adapter.DeviceConnectionLost += OnDeviceConnectionLost;
        }

        /// <summary>
        /// Set true by TryStartScanning and required by WriteToDeviceZALLAZO, so no write is sent
        /// before at least one scan attempt has begun. Nothing in this class sets it back to false.
        /// </summary>
        public bool has_refresh { get; set; }
        /// <summary>
        /// True only after the user picks demo mode in TryStartScanning. It is reset whenever a
        /// later pass skips the prompt.
        /// </summary>
        public bool is_demo_mode { get; set; }
        /// <summary>
        /// Set when a connection passes the ZALLAZO service check, and also when several devices
        /// were found. It keeps TryStartScanning from showing the demo prompt.
        /// </summary>
        public bool zallazo_device_found { get; set; }
        /// <summary>
        /// True while the user must pick among several scanned devices. It is cleared at the start
        /// of each scan pass and after a successful pick.
        /// </summary>
        public bool many_devices
        {
            get { return _many_devices; }
            set
            {
                if (value != _many_devices)
                {
                    _many_devices = value;
                    RaisePropertyChanged(() => many_devices);
                }
            }
        }

        /// <summary>
        /// Read live from the adapter. OnStateChanged raises its name so the bindings re-read it.
        /// </summary>
        public bool IsStateOn
        {
            get { return MainController.BleController.BluetoothLe.IsOn; }
        }

        public string StateText
        {
            get { return GetStateText(); }
        }
        /// <summary>
        /// Maps each adapter state to its translated text. The default branch reuses the
        /// unknown-state text for any value that is not listed.
        /// </summary>
        private string GetStateText()
        {
            switch (MainController.BleController.BluetoothLe.State)
            {
                case BluetoothState.Unknown:
                    return MainController.Translator["ble_unknow_state"];
                case BluetoothState.Unavailable:
                    return MainController.Translator["ble_not_avaible"];
                case BluetoothState.Unauthorized:
                    return MainController.Translator["ble_not_allowed"];
                case BluetoothState.TurningOn:
                    return MainController.Translator["ble_warming_up"];
                case BluetoothState.On:
                    return MainController.Translator["ble_on"];
                case BluetoothState.TurningOff:
                    return MainController.Translator["ble_turning_off"];
                case BluetoothState.Off:
                    return MainController.Translator["ble_off"];
                default:
                    return MainController.Translator["ble_unknow_state"];
            }
        }

        /// <summary>
        /// No state is stored here, so raising these property names is enough to make the bindings
        /// re-query the adapter.
        /// </summary>
        void OnStateChanged(object sender, BluetoothStateChangedArgs e)
        {
            RaisePropertyChanged("IsStateOn");
            RaisePropertyChanged("StateText");
            RaisePropertyChanged("IsScanning");
        }

        /// <summary>
        /// Private and read live. TryStartScanning and WriteToDeviceZALLAZO use it to avoid
        /// starting a scan or sending a write while a scan is running.
        /// </summary>
        bool IsScanning
        {
            get { return MainController.BleController.Adapter.IsScanning; }
        }

        /// <summary>
        /// ScanForDevices sets the timeout to 5000 ms. CleanupCancellationToken tolerates a null
        /// field, so it can run both here and at the end of ScanForDevices.
        /// </summary>
        private void Adapter_ScanTimeoutElapsed(object sender, EventArgs e)
        {
            CleanupCancellationToken();
        }

        /// <summary>
        /// Full scan cycle: check the location permission, reset the flags, dismiss any pending
        /// demo prompt, disconnect, scan, then decide about the prompt. Passing ask_demo_mode false
        /// skips the prompt. Choosing "search again" calls this method again with the default
        /// argument, so the prompt can repeat until a device connects or demo mode is chosen.
        /// </summary>
        public async Task TryStartScanning(bool ask_demo_mode = true)
        {
            try
            {
                // Clears any loading overlay left by an earlier operation before the permission
                // alert or the new overlay is shown.
                MainController.UserDialogs.HideLoading();
                // Without location permission no scan is attempted. The alert text is built from
                // two translated halves with DeviceTitle in the middle.
                if (!MainController.BleController.isPermissionsLocation)
                {
                    MainController.UserDialogs.Alert(MainController.Translator["permission_location_1"] + ConfigurationController.DeviceTitle + MainController.Translator["permission_location_2"]);
                    return;
                }

                zallazo_device_found = false;
                // Blocks writes until a successful connection or demo mode sets can_write back to
                // true.
                MainController.BleController.can_write = false;
                has_refresh = true;
                many_devices = false;
                // Cancelling this token ends a confirm dialog that an earlier call is still
                // awaiting. That call then lands in the catch below.
                if (_cancellationTokenDemo != null)
                {
                    _cancellationTokenDemo.Cancel();
                }
                ToolbarTitle = MainController.Translator["scanning"] + "...";

                MainController.UserDialogs.ShowLoading(MainController.Translator["scanning"] + "...");
                // Every link is dropped before scanning. Then a 100 ms pause passes before the
                // scan begins.
                await DisconnectAllDevices();
                await Task.Delay(100);
                // No new scan starts while one is already running. In that case the demo prompt
                // below is also skipped, because it requires IsScanning to be false.
                if (!IsScanning) await ScanForDevices();
                    
                MainController.UserDialogs.HideLoading();
                // The prompt appears only when nothing connected, no controller was recognised and
                // no scan is still running; with several devices zallazo_device_found is already
                // true, so the picker is shown instead.
                if (ask_demo_mode && MainController.BleController.ConnectedDevice == null && !zallazo_device_found && !IsScanning)
                {
                    // A fresh token for each prompt, kept in the field so the next
                    // TryStartScanning can dismiss the dialog.
                    _cancellationTokenDemo = new CancellationTokenSource();
                    // The confirm button is "search again" and the cancel button is "use demo
                    // mode", so true means rescan and false enters demo mode.
                    if (await MainController.UserDialogs.ConfirmAsync(MainController.Translator["no_device_found"], null, MainController.Translator["search_for_device_again"], MainController.Translator["use_demo_mode"], _cancellationTokenDemo.Token))
                    {
                        ToolbarTitle = MainController.Translator["no_connected_device"];
                        await TryStartScanning();
                    }
                    else
                    {
                        // Each characteristic view model switches to its demo values. After a 500
                        // ms pause, writes are enabled and the ZALLAZO view refreshes.
                        is_demo_mode = true;
                        Characteristic1.DemoMode();
                        Characteristic2.DemoMode();
                        Characteristic3.DemoMode();
                        Characteristic4.DemoMode();
                        CharacteristicFirmwareRevision.DemoMode();
                        CharacteristicSoftwareRevision.DemoMode();
                        CharacteristicHardwareRevision.DemoMode();
                        await Task.Delay(500);
                        MainController.BleController.can_write = true;
                        ToolbarTitle = MainController.Translator["demo_mode"];

                        ServiceZALLAZO.Update();
                    }

                    // Set to null after disposal so the cancel check at the start of the next call
                    // skips this token.
                    if (_cancellationTokenDemo != null)
                    {
                        _cancellationTokenDemo.Dispose();
                        _cancellationTokenDemo = null;
                    }
                }
                else
                {
                    // Reached when a device connected, several were found, a scan is still
                    // running, or the prompt was not requested. Each of these leaves demo mode
                    // off.
                    is_demo_mode = false;
                    ServiceZALLAZO.Update();
                }
            }
            catch (Exception ex)
            {
                // Exceptions whose message is "A task was canceled.", the default text of a
                // cancelled task, produce no toast. An ended dialog or scan therefore finishes
                // silently.
                if (ex.Message != "A task was canceled.")
                    MainController.UserDialogs.Toast(ex.Message);
            }
        }

        /// <summary>
        /// Clears the list and scans for up to ScanTimeout; while the scan is awaited,
        /// OnDeviceDiscovered fills DiscoveredDevices. With one result the device is connected
        /// automatically, with several the picker is raised, and with none only the final refresh
        /// runs. Any exception becomes a scan-error toast.
        /// </summary>
        public async Task ScanForDevices()
        {
            try
            {
                DiscoveredDevices.Clear();
                _cancellationTokenSource = new CancellationTokenSource();
                MainController.BleController.Adapter.ScanTimeout = 5000;
                // No service filter is passed, so every advertising device is reported.
                await MainController.BleController.Adapter.StartScanningForDevicesAsync(null, null, false, _cancellationTokenSource.Token);
                // A second, parameterless scan with a new token runs only on Android when the
                // major version is at most 4 and the minor version is below 4. For example, 4.3
                // matches, while 4.4 and 5.0 do not.
                if (Xamarin.Forms.Device.RuntimePlatform == "Android" && CrossDeviceInfo.Current.VersionNumber.Major <= 4 && CrossDeviceInfo.Current.VersionNumber.Minor < 4)
                {
                    _cancellationTokenSource = new CancellationTokenSource();
                    await MainController.BleController.Adapter.StartScanningForDevicesAsync(_cancellationTokenSource.Token);
                }

                MainController.UserDialogs.HideLoading();
                if (DiscoveredDevices.Count == 1)
                {
                    DeviceDetailViewModel deviceDetail = DiscoveredDevices[0];
                    // A new DeviceDetailViewModel is built around the same IDevice, so
                    // ConnectedDevice is a separate object from the row in DiscoveredDevices.
                    if(!await ConnectDeviceAsync(new DeviceDetailViewModel(deviceDetail.Device)))
                    {
                        // A failed connection is torn down twice: first the device itself, then
                        // everything left connected, so no half-open link remains.
                        await DisconnectDevice(deviceDetail.Device);
                        await DisconnectAllDevices();
                        zallazo_device_found = false;
                    }
                    else
                    {
                        zallazo_device_found = true;
                    }
                }
                else if (DiscoveredDevices.Count > 1)
                {
                    // zallazo_device_found is set before any device has been checked. This keeps
                    // TryStartScanning from showing the demo prompt while the picker is open.
                    ToolbarTitle = MainController.Translator["select_device"];
                    many_devices = true;
                    zallazo_device_found = true;
                }
                // Gives subscriptions time to deliver first values before the ZALLAZO service view
                // refreshes.
                await Task.Delay(500);
                // The null-conditional call lets a scan finish even when ServiceListVM holds no
                // ZALLAZO service object.
                ServiceZALLAZO?.Update();

                // Disposes the scan token once the scan and its follow-up steps are done.
                CleanupCancellationToken();
            }
            catch (Exception ex)
            {
                MainController.UserDialogs.Toast(MainController.Translator["scan_error"] + " (" + ex.Message + ")");
            }
        }

        /// <summary>
        /// Errors are traced rather than rethrown, so a bad advertisement never propagates out of
        /// the adapter's event.
        /// </summary>
        void OnDeviceDiscovered(object sender, DeviceEventArgs args)
        {
            try
            {
                AddOrUpdateDevice(args.Device);
            }
            catch (Exception ex)
            {
                Mvx.Trace(ex.Message, "Device discovered error");
            }
        }

        /// <summary>
        /// The list is bound to the UI, so changes are marshalled to the main thread. Matching by
        /// Id makes repeated advertisements from one device update its row instead of adding a
        /// duplicate.
        /// </summary>
        void AddOrUpdateDevice(IDevice device)
        {
            InvokeOnMainThread(() =>
            {
                var vm = DiscoveredDevices.FirstOrDefault(d => d.Device.Id == device.Id);
                if (vm != null)
                {
                    vm.Update();
                    return;
                }

                DiscoveredDevices.Add(new DeviceDetailViewModel(device));
            });
        }

        /// <summary>
        /// Each listed device finds its own row by Id, so in effect this calls Update on every row.
        /// </summary>
        void RefreshAllDevices()
        {
            foreach (var vm in DiscoveredDevices)
                AddOrUpdateDevice(vm.Device);
        }

        /// <summary>
        /// Connects the device picked from the list, with a loading overlay. Errors are traced
        /// without a dialog.
        /// </summary>
        public async Task HandleSelectedDevice(DeviceDetailViewModel selectedDevice)
        {
            try
            {
                MainController.UserDialogs.ShowLoading(MainController.Translator["connecting"] + "...");
                // On failure zallazo_device_found is cleared but many_devices stays true, so the
                // picker remains open for another choice.
                if(await ConnectDeviceAsync(selectedDevice))
                    many_devices = false;
                else
                    zallazo_device_found = false;

                MainController.UserDialogs.HideLoading();
            }
            catch (Exception ex)
            {
                Mvx.Trace(ex.Message, "Selection device error");
            }
        }

        /// <summary>
        /// Always disconnects everything and waits 200 ms first, even for a null device, which then
        /// returns false. ConnectedDevice is assigned after the low-level connect whether or not
        /// the service check passed; on a false result ScanForDevices disconnects again. Any
        /// exception returns false and shows a toast, except the message "GattCallback error: 133",
        /// which is dropped silently.
        /// </summary>
        public async Task<bool> ConnectDeviceAsync(DeviceDetailViewModel device)
        {
            await DisconnectAllDevices();
            await Task.Delay(200);

            try
            {
                var result = false;
                if (device != null)
                {
                    await MainController.BleController.Adapter.ConnectToDeviceAsync(device.Device);
                    result = await ConnectToServicesAndSubscribeToCharacteristics(device);
                    MainController.BleController.ConnectedDevice = device;
                    MainController.BleController.ConnectedDevice?.Update();
                }
                return result;
            }
            catch (Exception ex)
            {
                if (ex.Message != "GattCallback error: 133")
                    MainController.UserDialogs.Toast(MainController.Translator["connection_error"] + " (" + ex.Message + ")");
                return false;
            }
        }

        /// <summary>
        /// Loads services and only proceeds when the ZALLAZO private service is present; otherwise
        /// returns false without subscribing to anything.
        /// </summary>
        public async Task<bool> ConnectToServicesAndSubscribeToCharacteristics(DeviceDetailViewModel device)
        {
            try
            {
                if (device != null)
                {
                    // The loaded services are copied once, so the id check and the dispatch loop
                    // below work on the same snapshot.
                    await ServiceListVM.LoadServices(device.Device);
                    var services_list = new List<IService>();
                    var uuids_services = new List<Guid>();
                    foreach (var service in ServiceListVM.Services)
                    {
                        services_list.Add(service);
                        uuids_services.Add(service.Id);
                    }
                    // The ZALLAZO service id is parsed into a Guid here and compared as a Guid.
                    // The loop below compares lowercased strings instead, since Guid.ToString
                    // gives lowercase text.
                    if(!uuids_services.Contains(new Guid(ConfigurationController.ZALLAZO_PRIVATE_SERVICE)))
                        return false;

                    ToolbarTitle = MainController.Translator["connecting"] + "...";
                    MainController.UserDialogs.Toast(MainController.Translator["connecting"] + ": " + device.Name + " (" + device.Id.ToString() + ")...");

                    // Set before any subscription runs. It therefore stays true even if the XC
                    // check below rejects the device.
                    zallazo_device_found = true;
                    // Each known service is stored on its view model and then subscribed, in the
                    // order the device lists them. Services matching none of the four ids are
                    // ignored.
                    foreach (var service in services_list)
                    {
                        if (service.Id.ToString().ToLower() == ConfigurationController.GAP_SERVICE.ToLower())
                        {
                            ServiceListVM.serviceGAP.Service = service;
                            await ServiceListVM.serviceGAP.SubscribeCharacteristicsDeviceName(service);
                        }
                        else if (service.Id.ToString().ToLower() == ConfigurationController.DEVICE_INFO_SERVICE.ToLower())
                        {
                            ServiceListVM.serviceDeviceInfo.Service = service;
                            await ServiceListVM.serviceDeviceInfo.SubscribeCharacteristicsDeviceInfo(service);
                        }
                        else if (service.Id.ToString().ToLower() == ConfigurationController.ZALLAZO_PRIVATE_SERVICE.ToLower())
                        {
                            ServiceListVM.serviceZALLAZO.Service = service;
                            await ServiceListVM.serviceZALLAZO.SubscribeCharacteristicsZALLAZO(service);
                        }
                        else if (service.Id.ToString().ToLower() == ConfigurationController.MLDP_PRIVATE_SERVICE.ToLower())
                        {
                            ServiceListVM.serviceMLDP.Service = service;
                            await ServiceListVM.serviceMLDP.SubscribeCharacteristicsMLDP(service);
                        }
                    }
                    
                    // On XC hardware, the check of Characteristic1.is_XC_ZALLAZO runs after all
                    // subscriptions. If it is false, everything is disconnected and the connection
                    // counts as failed.
                    if (ConfigurationController.Hardware == Hardwares.XC && !Characteristic1.is_XC_ZALLAZO)
                    {
                        await DisconnectAllDevices();
                        return false;
                    }

                    // A null or empty advertised name falls back to the device-name
                    // characteristic, converted from hex to ASCII.
                    if (device.Name != null && device.Name != "")
                    {
                        ToolbarTitle = device.Name;
                    }
                    else
                    {
                        ToolbarTitle = CharacteristicDeviceName.CharacteristicValueHexToAscii;
                    }
                    MainController.UserDialogs.Toast(MainController.Translator["connected"] + " : " + device.Name);

                    // Writes are enabled only on this fully successful path.
                    MainController.BleController.can_write = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Mvx.Trace(ex.Message, "Connect to services error");
                return false;
            }
        }

        /// <summary>
        /// The getter builds a new MvxCommand on every read, and each one simply runs
        /// DisconnectAllDevices.
        /// </summary>
        public MvxCommand DisconnectCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    await DisconnectAllDevices();
                });
            }
        }

        /// <summary>
        /// Refreshes the lost device's row and the connected device, then clears ConnectedDevice
        /// and tells the user with an alert and the toolbar title. Errors are traced.
        /// </summary>
        void OnDeviceConnectionLost(object sender, DeviceErrorEventArgs e)
        {
            try
            {
                DiscoveredDevices.FirstOrDefault(d => d.Id == e.Device.Id).Update();
                MainController.BleController.ConnectedDevice?.Update();

                MainController.BleController.ConnectedDevice = null;
                MainController.UserDialogs.HideLoading();
                MainController.UserDialogs.Alert(MainController.Translator["connection_lost"] + " " + e.Device.Name, MainController.Translator["connection_lost"]);
                ToolbarTitle = MainController.Translator["connection_lost"];
            }
            catch (Exception ex)
            {
                Mvx.Trace(ex.Message, "Connection lost error");
            }
        }

        /// <summary>
        /// Sets the field to null after disposal, so a second call, from the timeout event or from
        /// the end of the scan, does nothing.
        /// </summary>
        void CleanupCancellationToken()
        {
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Dispose();
            }

            _cancellationTokenSource = null;
        }

        /// <summary>
        /// Disconnects the tracked ConnectedDevice first, then any device the adapter still lists
        /// as connected. The title is reset even when nothing was connected.
        /// </summary>
        public async Task DisconnectAllDevices()
        {
            ToolbarTitle = MainController.Translator["no_connected_device"];
            if (MainController.BleController.ConnectedDevice != null)
                await DisconnectDevice(MainController.BleController.ConnectedDevice.Device);

            foreach (var d in MainController.BleController.Adapter.ConnectedDevices)
                await DisconnectDevice(d);
        }

        /// <summary>
        /// Errors are traced and swallowed, so DisconnectAllDevices continues with the next device.
        /// ConnectedDevice is cleared after any successful disconnect, even when another device was
        /// the one disconnected.
        /// </summary>
        private async Task DisconnectDevice(IDevice device)
        {
            try
            {
                await MainController.BleController.Adapter.DisconnectDeviceAsync(device);
                MainController.BleController.ConnectedDevice?.Update();

                MainController.BleController.ConnectedDevice = null;
                ToolbarTitle = MainController.Translator["no_connected_device"];
            }
            catch (Exception ex)
            {
                Mvx.Trace(ex.Message, "Disconnect error");
            }
        }

        /// <summary>
        /// Refreshes every list row so each reflects its new connection state, then shows a toast
        /// with the device name.
        /// </summary>
        void OnDeviceDisconnected(object sender, DeviceEventArgs e)
        {
            try
            {
                RefreshAllDevices();
                MainController.UserDialogs.Toast(MainController.Translator["disconnected"] + " " + e.Device.Name);
            }
            catch (Exception ex)
            {
                Mvx.Trace(ex.Message, "Device disconnected error");
            }
        }

        /// <summary>
        /// Sends {"key":value} as UTF-8 on the MLDP characteristic. The value is inserted without
        /// quoting, so the caller supplies JSON text: key "speed" with value "3" sends {"speed":3},
        /// and a string value needs its own quotes. When any gate fails nothing happens; with no
        /// connected device, the user is offered a rescan instead.
        /// </summary>
        public async Task WriteToDeviceZALLAZO(string key, string value)
        {
            try
            {
                // Dismisses a "no connected device" prompt still open from an earlier write before
                // a new attempt starts.
                if (_cancellationTokenWrite != null)
                {
                    _cancellationTokenWrite.Cancel();
                }

                // A write needs a completed scan start, no running scan, Bluetooth on, can_write
                // set, and no update in progress. Otherwise the call only disposes its token.
                if (has_refresh && !IsScanning && MainController.BleController.BluetoothLe.State == BluetoothState.On && MainController.BleController.can_write && !MainController.BleController.is_updating)
                {
                    if (MainController.BleController.ConnectedDevice != null)
                    {
                        MainController.UserDialogs.ShowLoading(MainController.Translator["connecting"] + "...");
                        // When the MLDP characteristic is missing, the write is skipped, but the
                        // overlay and the pause below still run.
                        if (ServiceListVM?.serviceMLDP?.characteristicListVM?.CharacteristicMLDP?.Characteristic != null)
                            await ServiceListVM.serviceMLDP.characteristicListVM.CharacteristicMLDP.Characteristic.WriteAsync(Encoding.UTF8.GetBytes("{\"" + key + "\":" + value + "}"));
                        // Holds the loading overlay for one second after the write.
                        await Task.Delay(1000);
                        MainController.UserDialogs.HideLoading();
                    }
                    else
                    {
                        _cancellationTokenWrite = new CancellationTokenSource();
                        // This dialog has no cancel label, and only a true result starts a new
                        // scan cycle.
                        if (await MainController.UserDialogs.ConfirmAsync(MainController.Translator["no_connected_device"], MainController.Translator["writing_error"], MainController.Translator["search_for_device_again"], null, _cancellationTokenWrite.Token))
                        {
                            ToolbarTitle = MainController.Translator["no_connected_device"];
                            await TryStartScanning();
                        }
                    }
                }

                // Disposed and set to null so the cancel check on the next call skips this token.
                if (_cancellationTokenWrite != null)
                {
                    _cancellationTokenWrite.Dispose();
                    _cancellationTokenWrite = null;
                }
                
            }
            catch (Exception ex)
            {
                // Hides the overlay so a failed write does not leave the loading indicator on
                // screen.
                Mvx.Trace(ex.Message, "WriteToDeviceZALLAZO error");
                MainController.UserDialogs.HideLoading();
            }
        }
    }
}
