/*
 * Scans for Bluetooth LE peripherals and keeps those whose advertisement matches the configured
 * hardware. It connects to one of them, binds its GATT services to view models and sends text
 * commands through the MLDP characteristic. TryStartScanning resets the connection state and runs
 * ScanForDevices. ScanForDevices connects on its own through ConnectDeviceAsync when exactly one
 * device is listed, asks the user to choose when several are, and retries when none is.
 * ConnectDeviceAsync relies on ConnectToServicesAndSubscribeToCharacteristics to fill
 * ServiceListVM and set can_write before the characteristic properties and WriteToDeviceZALLAZO
 * can be used. Connection state is shared through MainWifiController.BleController, which the
 * adapter event handlers and the disconnect helpers reset.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Library_Wifi_Xamarin.Models;
using System.Threading;
using Plugin.BLE.Abstractions.EventArgs;
using System.Linq;
using Xamarin.Forms;

using MvvmCross.Platform;
using Library_Wifi_Xamarin.Controllers;
using Rg.Plugins.Popup.Contracts;
using System.Collections.Generic;

using System.Collections.ObjectModel;
using System.Text;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Internals;


namespace Library_Wifi_Xamarin.ViewModels.BLE
{


    /// <summary>
    /// Holds the devices accepted during the last scan and the flags that the scan, connect and
    /// write methods read from one another: has_refresh, zallazo_device_found, many_devices and
    /// is_demo_mode. The connected device, can_write and is_updating live on
    /// MainWifiController.BleController, where other code can also reach them.
    /// </summary>
    public class DeviceBleListViewModel : BaseViewModel
    {
        private const int LAG_TEST = 1;
        /// <summary>
        /// Pause of 100 milliseconds in TryStartScanning, between the last disconnect of the reset
        /// and the start of the new scan.
        /// </summary>
        private const int ALLOW_RECONNECT_SAME_DEVICE = 100;
        /// <summary>
        /// Pause before enabling writes or refreshing the ZALLAZO service, so the "writing" loading
        /// message is not shown during that transition.
        /// </summary>
        private const int PREVENT_SHOW_WRITING_MESSAGE = 500;
        /// <summary>
        /// Scan length in milliseconds, written to the adapter's ScanTimeout before each scan. When
        /// it elapses, Adapter_ScanTimeoutElapsed disposes the scan token and the awaited scan in
        /// ScanForDevices ends, so each scan lasts about 2.5 seconds unless it is cancelled sooner.
        /// </summary>
        private const int SCAN_TIMEOUT = 2500;
        private const int TIME_UPDATE_VIEW = 500;
        /// <summary>
        /// Pause of 20 milliseconds in ConnectDeviceAsync, taken right after scanning has been
        /// stopped and before the longer one-second wait.
        /// </summary>
        private const int TIME_DISCONNECT = 20;
        /// <summary>
        /// One-second pause used in four places: in ConnectDeviceAsync before and after the connect
        /// call, in ConnectToServicesAndSubscribeToCharacteristics after the services are loaded,
        /// and in WriteToDeviceZALLAZO before the loading overlay is removed after a write.
        /// </summary>
        private const int TIME_VALUE_UPDATE = 1000;

        private const int TIME_VALUE_WARM_WIFI = 5000;
        private string _toolbarTitle = "";
        private bool _many_devices;
        /// <summary>
        /// Token for the scan in progress. ScanForDevices creates a new one for each scan and
        /// passes it to the adapter. CleanupCancellationToken disposes and clears it at the end of
        /// the scan or when the scan timeout fires.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// TryStartScanning cancels this token if one exists. In its nothing-found branch it
        /// creates, disposes and clears the token inside the same block, so the field is null again
        /// when that block ends.
        /// </summary>
        private CancellationTokenSource _cancellationTokenDemo;
        /// <summary>
        /// Counts scans in a row that listed no device. ScanForDevices starts another scan while
        /// the count stays below MainWifiController.max_number_of_trials and sets it back to zero
        /// once it reaches that limit.
        /// </summary>
        private int number_of_trials;
        /// <summary>
        /// Created by WriteToDeviceZALLAZO when it cannot send because no device is connected. A
        /// call that finds it set cancels it and removes the overlay, and the end of every call
        /// disposes and clears it.
        /// </summary>
        private CancellationTokenSource _cancellationTokenWrite;
        /// <summary>
        /// Window title. It holds the device name or GAP name once connected, or the translated
        /// select_device, disconnected or demo_mode text. The change notification is raised only
        /// when the new text differs from the current one.
        /// </summary>
        public string ToolbarTitle
        {
            get { return _toolbarTitle; }
            set
            {
                if (value != _toolbarTitle)
                {
                  _toolbarTitle = value;
                    RaisePropertyChanged(() => ToolbarTitle);

                }
            }
        }
        /// <summary>
        /// Devices accepted by OnDeviceDiscovered, with at most one entry per device Id.
        /// ScanForDevices clears it before each scan. When the scan ends, its count decides whether
        /// to connect automatically, show a selection, or retry.
        /// </summary>
        public ObservableCollection<DeviceBleDetailViewModel> DiscoveredDevices { get; set; } = new ObservableCollection<DeviceBleDetailViewModel>();
        /// <summary>
        /// Built in the constructor from the service passed in. LoadServices fills its Services
        /// list, and the connection pass assigns its GAP, device information, ZALLAZO and MLDP
        /// service view models.
        /// </summary>
        public ServiceListViewModel ServiceListVM { get; private set; }
        /// <summary>
        /// This property and the characteristic properties below follow ServiceListVM to a service
        /// and then to its characteristicListVM with no null checks. A null link anywhere in that
        /// chain throws NullReferenceException when the property is read.
        /// </summary>
        public ServiceDetailViewModel ServiceZALLAZO
        {
            get { return ServiceListVM.serviceZALLAZO; }
        }
        public Characteristic1ViewModel Characteristic1
        {
            get { return ServiceZALLAZO.characteristicListVM.Characteristic1; }
        }
        public Characteristic2ViewModel Characteristic2
        {
            get { return ServiceZALLAZO.characteristicListVM.Characteristic2; }
        }
        public Characteristic3ViewModel Characteristic3
        {
            get { return ServiceZALLAZO.characteristicListVM.Characteristic3; }
        }

        public Characteristic4ViewModel Characteristic4
        {
            get { return ServiceZALLAZO.characteristicListVM.Characteristic4; }
        }

        public ServiceDetailViewModel ServiceMLDP
        {
            get { return ServiceListVM.serviceMLDP; }
        }
        public CharacteristicDetailViewModel CharacteristicMLDP
        {
            get { return ServiceMLDP.characteristicListVM.CharacteristicMLDP; }
        }

        public ServiceDetailViewModel ServiceDeviceInfo
        {
            get { return ServiceListVM.serviceDeviceInfo; }
        }

        public CharacteristicFirmwareRevisionViewModel CharacteristicFirmwareRevision
        {
            get { return ServiceDeviceInfo.characteristicListVM.CharacteristicFirmwareRevision; }
        }
        public CharacteristicHardwareRevisionViewModel CharacteristicHardwareRevision
        {
            get { return ServiceDeviceInfo.characteristicListVM.CharacteristicHardwareRevision; }
        }
        public CharacteristicSoftwareRevisionViewModel CharacteristicSoftwareRevision
        {
            get { return ServiceDeviceInfo.characteristicListVM.CharacteristicSoftwareRevision; }
        }
        public CharacteristicModelNumberViewModel CharacteristicModelNumber
        {
            get { return ServiceDeviceInfo.characteristicListVM.CharacteristicModelNumber; }
        }
        public ServiceDetailViewModel serviceGAP
        {
            get { return ServiceListVM.serviceGAP; }
        }
        public CharacteristicDetailViewModel CharacteristicDeviceName
        {
            get { return serviceGAP.characteristicListVM.CharacteristicDeviceName; }
        }


        /// <summary>
        /// Attaches handlers for the Bluetooth state, device discovery, scan timeout, disconnect
        /// and connection-loss events on the shared MainWifiController.BleController objects, so
        /// from construction on those events update this instance.
        /// </summary>
        public DeviceBleListViewModel(ServiceDetailViewModel _serviceccei)
        {
            ServiceListVM = new ServiceListViewModel(_serviceccei);
            MainWifiController.BleController.BluetoothLe.StateChanged += OnStateChanged;
            MainWifiController.BleController.Adapter.DeviceDiscovered += OnDeviceDiscovered;
            MainWifiController.BleController.Adapter.ScanTimeoutElapsed += Adapter_ScanTimeoutElapsed;
            MainWifiController.BleController.Adapter.DeviceDisconnected += OnDeviceDisconnected;
            MainWifiController.BleController.Adapter.DeviceConnectionLost += OnDeviceConnectionLost;

        }
        /// <summary>
        /// Set true by TryStartScanning once a scan cycle starts, and nothing in this class sets it
        /// back to false. While it is false, WriteToDeviceZALLAZO disconnects all devices and sends
        /// nothing.
        /// </summary>
        public bool has_refresh { get; set; }
        /// <summary>
        /// Set true when the user picks demo mode in UseDemoMode. TryStartScanning sets it back to
        /// false whenever a device was found or is connected after its scan.
        /// </summary>
        public bool is_demo_mode { get; set; }
        /// <summary>
        /// Set true when a scan lists several devices, when the single listed device connects, and
        /// early in the service pass. Set false at the start of TryStartScanning and after a failed
        /// connection. TryStartScanning reads it to choose between its tidy-up branch and its
        /// refresh branch.
        /// </summary>
        public bool zallazo_device_found { get; set; }
        /// <summary>
        /// True while the user has to choose among several scanned devices. TryStartScanning resets
        /// it, and HandleSelectedDevice clears it after a successful connection.
        /// </summary>
        public bool many_devices
        {
            get { return _many_devices; }
            set { if (value != _many_devices) { 
                    _many_devices = value;
                    RaisePropertyChanged(() => many_devices);
                }
            }
        }
        /// <summary>
        /// Read live from the Bluetooth plugin on each access; OnStateChanged raises its change
        /// notification.
        /// </summary>
        public bool IsStateOn
        {
            get { return MainWifiController.BleController.BluetoothLe.IsOn; }
        }
        /// <summary>
        /// Reports whether the Wi-Fi controller sees internet access. It is evaluated on every
        /// read, and no change notification is raised for it in this class.
        /// </summary>
        public bool IsStateOnWifi
        {
            get { return MainWifiController.WifiController.DoIHaveInternet(); }
        }

        public string StateText
        {
            get
            {
                return GetStateText();
            }
        }
        public string StateTextWifi
        {
            get
            {
                return GetStateTextWifi();
            }
        }

        /// <summary>
        /// Maps each BluetoothState value to its Translator text. Any value not listed falls back
        /// to the same ble_unknow_state text as Unknown.
        /// </summary>
        private string GetStateText()
        {
            switch (MainWifiController.BleController.BluetoothLe.State)
            {
                case Plugin.BLE.Abstractions.Contracts.BluetoothState.Unknown:
                    return MainWifiController.Translator["ble_unknow_state"];
                case Plugin.BLE.Abstractions.Contracts.BluetoothState.Unavailable:
                    return MainWifiController.Translator["ble_not_avaible"];
                case Plugin.BLE.Abstractions.Contracts.BluetoothState.Unauthorized:
                    return MainWifiController.Translator["ble_not_allowed"];
                case Plugin.BLE.Abstractions.Contracts.BluetoothState.TurningOn:
                    return MainWifiController.Translator["ble_warming_up"];
                case Plugin.BLE.Abstractions.Contracts.BluetoothState.On:
                    return MainWifiController.Translator["ble_on"];
                case Plugin.BLE.Abstractions.Contracts.BluetoothState.TurningOff:
                    return MainWifiController.Translator["ble_turning_off"];
                case Plugin.BLE.Abstractions.Contracts.BluetoothState.Off:
                    return MainWifiController.Translator["ble_off"];
                default:
                    return MainWifiController.Translator["ble_unknow_state"];
            }
        }
        /// <summary>
        /// Returns the wifi_off text whatever the actual Wi-Fi state is.
        /// </summary>
        private string GetStateTextWifi()
        {
            return MainWifiController.Translator["wifi_off"];
        }
        /// <summary>
        /// Refreshes only the Bluetooth-derived properties; StateTextWifi and IsStateOnWifi get no
        /// notification here.
        /// </summary>
        private void OnStateChanged(object sender, BluetoothStateChangedArgs e)
        {
            RaisePropertyChanged(nameof(IsStateOn));
            RaisePropertyChanged(nameof(StateText));
            RaisePropertyChanged(nameof(IsScanning));
        }
        /// <summary>
        /// Live flag from the adapter. TryStartScanning skips starting a scan while it is true, and
        /// WriteToDeviceZALLAZO refuses to send.
        /// </summary>
        private bool IsScanning
        {
            get { return MainWifiController.BleController.Adapter.IsScanning; }
        }
        /// <summary>
        /// Runs when the adapter's scan timeout ends a scan. CleanupCancellationToken accepts an
        /// already null token, so the second cleanup at the end of ScanForDevices finds null and
        /// does nothing.
        /// </summary>
        private void Adapter_ScanTimeoutElapsed(object sender, EventArgs e)
        {
            CleanupCancellationToken();
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and an exception it raises is not passed
        /// back to them. In the confirm dialog, the OK button means search again and the cancel
        /// button means demo mode.
        /// </summary>
        public async void UseDemoMode()
        {
            string methodName = "UseDemoMode";
            bool confirmation = await MainWifiController.UserDialogs.ConfirmAsync(MainWifiController.Translator["no_device_found"],
                   title: null,
                   okText: MainWifiController.Translator["search_for_device_again"],
                   cancelText: MainWifiController.Translator["use_demo_mode"]);

            // Rescan path: the title shows disconnected and the icons are disabled before
            // TryStartScanning runs with its default ask_demo_mode of true.
            if (confirmation)
            {
                ToolbarTitle = MainWifiController.Translator["disconnected"];
                MainWifiController.MainPage.IconsDisabled();
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "IconsDisabled");
                await TryStartScanning();
            }
            else
            {
                // Demo path. The four ZALLAZO characteristics and the firmware, software and
                // hardware revision characteristics switch to their demo values; the model number
                // characteristic is left unchanged. These calls go through the forwarding
                // properties, so the ZALLAZO and device information services must already exist in
                // ServiceListVM.
                is_demo_mode = true;
                Characteristic1.DemoMode();
                Characteristic2.DemoMode();
                Characteristic3.DemoMode();
                Characteristic4.DemoMode();
                CharacteristicFirmwareRevision.DemoMode();
                CharacteristicSoftwareRevision.DemoMode();
                CharacteristicHardwareRevision.DemoMode();

                await Task.Delay(PREVENT_SHOW_WRITING_MESSAGE);

                // Enables writes even with no connected device. WriteToDeviceZALLAZO still
                // requires ConnectedDevice before it sends anything.
                MainWifiController.BleController.can_write = true;
                ToolbarTitle = MainWifiController.Translator["demo_mode"];
                DebugController.PrintToConsole(GetType().Name, methodName, "INFO", "ServiceZALLAZO.Update() 8");

                ServiceZALLAZO.Update();
            }
        }
        /// <summary>
        /// Full reset and rescan. It disconnects everything, stops any scan, resets the found,
        /// write and selection flags, then scans. When nothing is found or connected, it tidies up
        /// instead of refreshing the service. ask_demo_mode = false skips that tidy-up branch and
        /// always refreshes the ZALLAZO service.
        /// </summary>
        public async Task TryStartScanning(bool ask_demo_mode = true)
        {
            string methodName = "TryStartScanning";
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "BEGIN");

            // When Bluetooth is off, only the ble_off message is shown; the reset and the scan
            // below still run.
            if (!MainWifiController.BleController.isOn())
            {
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["ble_off"]);
            }

            // The first disconnect goes through the instance held by
            // MainWifiController.BleController.DeviceBleListVM and the second through this
            // instance. Scanning is stopped between the two calls.
            await MainWifiController.BleController.DeviceBleListVM.DisconnectAllDevices();
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisconnectAllDevices");

            await MainWifiController.BleController.Adapter.StopScanningForDevicesAsync();


            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "StopScanningForDevicesAsync 3");
            await DisconnectAllDevices();
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisconnectAllDevices");


            try
            {
                // The flags are reset before scanning, so the branch test after the scan sees only
                // what this cycle found. zallazo_device_found and many_devices start false, and
                // writes stay blocked until a new service pass sets can_write again.
                zallazo_device_found = false;
                MainWifiController.BleController.can_write = false;
                // has_refresh marks that at least one scan cycle has started. WriteToDeviceZALLAZO
                // refuses to send until it is true.
                has_refresh = true;
                many_devices = false;

                // Any earlier demo token is cancelled before the new cycle begins.
                if (_cancellationTokenDemo != null)
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "_cancellationTokenDemo.Cancel());");
                    _cancellationTokenDemo.Cancel();
                }


                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisconnectAllDevices");
                await DisconnectAllDevices();

                // Waits ALLOW_RECONNECT_SAME_DEVICE, 100 ms, after the disconnects and before
                // scanning again.
                await Task.Delay(ALLOW_RECONNECT_SAME_DEVICE);



                // If the adapter is still scanning, no new scan starts and the method goes
                // straight to the branch test below with the flags just reset.
                if (!IsScanning)
                {
                    await ScanForDevices();
                }
                else
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "isScanning");
                }


                // The tidy-up branch runs only when all four conditions hold: ask_demo_mode is
                // true, no device is connected, no matching device was found, and the adapter has
                // stopped scanning. For example, one empty scan with the default argument leaves
                // ConnectedDevice null and zallazo_device_found false, so this branch runs and the
                // ZALLAZO service is not refreshed.
                if (ask_demo_mode && MainWifiController.BleController.ConnectedDevice == null && zallazo_device_found == false && IsScanning == false)
                {
                    // The token is created, the overlay is removed, and the token is disposed and
                    // cleared straight away. After that, devices are disconnected and scanning is
                    // stopped again through both instances.
                    _cancellationTokenDemo = new CancellationTokenSource();
                    if (_cancellationTokenDemo != null)
                    {
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "stopLoading 1");
                        LoadingController.StopLoading();

                        _cancellationTokenDemo.Dispose();

                        _cancellationTokenDemo = null;

                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisconnectAllDevices");
                        await MainWifiController.BleController.DeviceBleListVM.DisconnectAllDevices();

                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "StopScanningForDevicesAsync 4");
                        await MainWifiController.BleController.Adapter.StopScanningForDevicesAsync();

                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisconnectAllDevices");
                        await DisconnectAllDevices();
                    }




                }
                else
                {
                    // A device was found or connected, so demo mode is switched off and the
                    // ZALLAZO values are refreshed from the device.
                    is_demo_mode = false;
                    DebugController.PrintToConsole(GetType().Name, methodName, "INFO", "ServiceZALLAZO.Update() 4");
                    ServiceZALLAZO.Update();

                }
                // Both branches end here. The overlay is removed and
                // EnablePermissionToWriteOnZALLAZODevices is set true whatever the scan found.
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "stopLoading 5");
                LoadingController.StopLoading();
                MainWifiController.EnablePermissionToWriteOnZALLAZODevices = true;
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "EnablePermissionToWriteOnZALLAZODevices", MainWifiController.EnablePermissionToWriteOnZALLAZODevices);

            }
            catch (Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_CATCH, "ex", ex.Message);

                // The overlay stays up only when the message is exactly "A task was canceled.",
                // the default text of a TaskCanceledException. Every other error removes it.
                if (ex.Message != "A task was canceled.")
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_CATCH, "stopLoading 3");
                    LoadingController.StopLoading();
                }
            }
        }
        /// <summary>
        /// Runs one scan and acts on the number of devices it listed. The scanning overlay started
        /// here is removed by the connect path, by the give-up branch, by the catch, or afterwards
        /// by TryStartScanning.
        /// </summary>
        public async Task ScanForDevices()
        {
            string methodName = "ScanForDevices";

            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ScanForDevices");
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "startLoading", MainWifiController.Translator["scanning"] + "...");
            LoadingController.StartLoading(MainWifiController.Translator["scanning"] + "...");

            try
            {

                // The list is emptied first, so the count tested after the scan reflects only this
                // scan.
                DiscoveredDevices.Clear();
                _cancellationTokenSource = new CancellationTokenSource();

                MainWifiController.BleController.Adapter.ScanTimeout = SCAN_TIMEOUT;
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "SCAN_TIMEOUT", SCAN_TIMEOUT);


                MainWifiController.BleController.Adapter.ScanMode = Plugin.BLE.Abstractions.Contracts.ScanMode.Balanced;
                // No service UUID filter and no device filter are passed, and duplicate keys are
                // not allowed, so every advertisement reaches OnDeviceDiscovered, which does the
                // filtering. The await ends when SCAN_TIMEOUT elapses or the token is cancelled.
                await MainWifiController.BleController.Adapter.StartScanningForDevicesAsync(null, null, false, _cancellationTokenSource.Token);



                // Exactly one device: it is connected straight away without asking the user.
                if (DiscoveredDevices.Count == 1)
                {

                    var deviceDetail = DiscoveredDevices[0];
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ConnectDeviceAsync");


                    // A new DeviceBleDetailViewModel is built around the listed IDevice instead of
                    // reusing the list entry, so ConnectedDevice ends up as a different object
                    // from the one in DiscoveredDevices.
                    if (!await ConnectDeviceAsync(new DeviceBleDetailViewModel(deviceDetail.Device)))
                    {
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisconnectDevice(deviceDetail.Device)");

                        // On failure the device is disconnected directly, then every other device,
                        // and the found flag is cleared so that TryStartScanning can take its
                        // tidy-up branch.
                        await DisconnectDevice(deviceDetail.Device);
                        await DisconnectAllDevices();
                        zallazo_device_found = false;
                    }
                    else
                    {
                        // This is the only place in this class that sets IsConnectedToADevice to
                        // true; DisconnectAllDevices sets it back to false.
                        zallazo_device_found = true;
                        MainWifiController.IsConnectedToADevice = true;

                    }
                    deviceDetail = null;
                }
                else if (DiscoveredDevices.Count > 1)
                {
                    //SHOW TO USER LIST OF DEVICES;
                    MainWifiController.MainPage.bindingContext.ShowVelviriaSettings();
                    // Several devices: the title asks for a selection, and zallazo_device_found is
                    // set so that TryStartScanning refreshes the service instead of tidying up.
                    // HandleSelectedDevice later connects the device the user chooses.
                    ToolbarTitle = MainWifiController.Translator["select_device"];
                    many_devices = true;
                    zallazo_device_found = true;
                }
                else
                {
                    // No device: each empty scan adds one to the count. With max_number_of_trials
                    // at 3, the first and second empty scans each start another ScanForDevices,
                    // and the third resets the count to 0 and shows no_ble_device_found.
                    number_of_trials++;

                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "number_of_trials", number_of_trials);
                    if (number_of_trials < MainWifiController.max_number_of_trials)
                    {
                        ScanForDevices();
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ScanForDevices");
                    }
                    else
                    {
                        number_of_trials = 0;
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "number_of_trials", number_of_trials);
                        DebugController.PrintToConsole(GetType().Name, methodName, "INFO", "StopLoading");
                        LoadingController.StopLoading();
                        DebugController.PrintToConsole(GetType().Name, methodName, "INFO", "DisplayState : ", MainWifiController.Translator["no_ble_device_found"]);

                        MainWifiController.MainPage.DisplayState(MainWifiController.Translator["no_ble_device_found"]);




                    }



                }
                // Delays the ZALLAZO refresh so the writing message is not shown.
                await Task.Delay(PREVENT_SHOW_WRITING_MESSAGE);

                DebugController.PrintToConsole(GetType().Name, methodName, "INFO", "ServiceZALLAZO.Update() 3");
                // Null-conditional because no ZALLAZO service may have been subscribed when
                // nothing connected.
                ServiceZALLAZO?.Update();


                // Disposes this scan's token once the result has been handled.
                CleanupCancellationToken();
            }
            catch (Exception ex)
            {
                // Any error during the scan is reported and removes the overlay; the exception is
                // not rethrown to TryStartScanning.
                AppCenterController.SendInformationToAppCenterAsync(ex);
                LoadingController.StopLoading();

                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_CATCH, "StopLoading");
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_CATCH, "exception", ex);
            }
        }

        /// <summary>
        /// Decides whether an advertised device joins DiscoveredDevices. It first computes the
        /// lowercase name, the hex of the first record's data, the Id, and the joined hex of all
        /// advertisement records. Then one of three filters applies: the debug no-filter switch,
        /// the debug named-device switch, or the rules for the configured hardware.
        /// </summary>
        private void OnDeviceDiscovered(object sender, DeviceEventArgs args)
        {
            string methodName = "OnDeviceDiscovered";
            try
            {
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "args.Device", args.Device);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "args.Device.AdvertisementRecords", args.Device.AdvertisementRecords);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "args.Device.Id", args.Device.Id);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "args.Device.Name", args.Device.Name);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "args.Device.NativeDevice", args.Device.NativeDevice);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "args.Device.Rssi", args.Device.Rssi);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "args.Device.State", args.Device.State);

                // The name is lowercased so that every name rule below compares against lowercase
                // words; a null name stays the empty string.
                string DeviceName = "";
                
                if (args.Device.Name != null)
                {
                    DeviceName = args.Device.Name.ToString().ToLower();
                }

                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DeviceName", DeviceName);


                string DeviceData = "";
                // Only the first advertisement record's data is converted here. An empty record
                // list throws at this line and the catch below logs it, so such a device is never
                // added.
                DeviceData = FormulaController.ByteArrayToString(args.Device.AdvertisementRecords[0].Data);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DeviceData", DeviceData);


                string DeviceID = "";
                DeviceID = args.Device.Id.ToString();
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DeviceID", DeviceID);


                // DeviceService joins the hex text of every record's data, so a service UUID can
                // be matched by substring wherever it appears among the records. The UUIDs in the
                // rules below are compared with their dashes removed to fit this form.
                string DeviceService = "";
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DeviceAd ToString", args.Device.AdvertisementRecords.ToString());
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DeviceAd ToArray", args.Device.AdvertisementRecords.ToArray().ToString());
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DeviceAd ToList", args.Device.AdvertisementRecords.ToList().ToString());
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DeviceAd Count", args.Device.AdvertisementRecords.Count);
     


                foreach (var Advertisement in args.Device.AdvertisementRecords)
                {

                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Advertisement", Advertisement);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Data", Advertisement.Data);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Data HEX", FormulaController.ByteArrayToString(Advertisement.Data));
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Type", Advertisement.Type);

                    DeviceService += FormulaController.ByteArrayToString(Advertisement.Data);
                }



                // With the debug no-filter switch on, every discovered device is added.
                if (MainWifiController.popupSecretDebugMenu.debug_no_filter)
                {
                    AddOrUpdateDevice(args.Device);
                }
                else
                {
                    // With name sorting on, any device with a non-empty name is added. Unnamed
                    // devices fall through to the hardware rules.
                    if (MainWifiController.popupSecretDebugMenu.debug_device_ble_sort_by_name && DeviceName.Length>0)
                    {
                        AddOrUpdateDevice(args.Device);
                    }
                    else
                    {
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "args.Device", args.Device);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DeviceName", DeviceName);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DeviceData", DeviceData);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DeviceID", DeviceID);
                        // Each hardware case tries four tests in order: a name rule, the
                        // configured private service, the second private service UUID, and a check
                        // on the first record's data and the name. The first test that matches
                        // adds the device, and the later tests are skipped.
                        switch (ConfigurationController.Hardware)
                        {
                            case Hardwares.Meteor:
                                // Meteor accepts any name that contains "meteor" or "xc".
                                if (DeviceName.Contains("meteor") || DeviceName.Contains("xc"))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceService.Contains(ConfigurationController.ZALLAZO_PRIVATE_SERVICE.Replace("-", "")))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceService.Contains("730baaa9-d3b5-4cd4-855d-b64202977ff9".Replace("-", "")))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceData == "06" && DeviceName == "" || DeviceName == null)
                                {
                                    AddOrUpdateDevice(args.Device);
                                }

                                break;
                            case Hardwares.IxrinixRCplus:
                                // Both words are required: "ixrinix" alone, as in a "ixrinix...wil"
                                // name, does not match this model.
                                if (DeviceName.Contains("ixrinix") && DeviceName.Contains("rc"))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceService.Contains(ConfigurationController.ZALLAZO_PRIVATE_SERVICE.Replace("-", "")))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceService.Contains("730baaa9-d3b5-4cd4-855d-b64202977ff9".Replace("-", "")))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceData == "06" && DeviceName == "" || DeviceName == null)
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                break;
                            case Hardwares.XC:
                                // XC accepts names with "xc" only when they lack "meteor". A name
                                // such as "meteor xc 1" therefore passes the Meteor rule but not
                                // this one, although it can still pass here through the service
                                // tests.
                                if (!DeviceName.Contains("meteor") && DeviceName.Contains("xc"))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceService.Contains(ConfigurationController.ZALLAZO_PRIVATE_SERVICE.Replace("-", "")))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceService.Contains("730baaa9-d3b5-4cd4-855d-b64202977ff9".Replace("-", "")))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceData == "06" && DeviceName == "" || DeviceName == null)
                                {
                                    AddOrUpdateDevice(args.Device);
                                }

                                break;

                            case Hardwares.Orpheo:
                                // Orpheo accepts "orpheo" anywhere in the name.
                                if (DeviceName.ToLower().Contains("orpheo"))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceService.Contains(ConfigurationController.ZALLAZO_PRIVATE_SERVICE.Replace("-", "")))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceService.Contains("730baaa9-d3b5-4cd4-855d-b64202977ff9".Replace("-", "")))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceData == "06" && DeviceName == "" || DeviceName == null)
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                break;

                            case Hardwares.ControlBrite:
                                // Both words must appear, in any order and at any position in the
                                // name.
                                if (DeviceName.Contains("control") && DeviceName.Contains("brite"))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceService.Contains(ConfigurationController.ZALLAZO_PRIVATE_SERVICE.Replace("-", "")))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceService.Contains("730baaa9-d3b5-4cd4-855d-b64202977ff9".Replace("-", "")))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceData == "06" && DeviceName == "" || DeviceName == null)
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                break;
                            case Hardwares.IxrinixRcPlusWifi:
                                // This model needs both "ixrinix" and "wil" in the name; the other
                                // three tests are the same as in every other case.
                                if (DeviceName.Contains("ixrinix") && DeviceName.Contains("wil"))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceService.Contains(ConfigurationController.ZALLAZO_PRIVATE_SERVICE.Replace("-", "")))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceService.Contains("730baaa9-d3b5-4cd4-855d-b64202977ff9".Replace("-", "")))
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                else if (DeviceData == "06" && DeviceName == "" || DeviceName == null)
                                {
                                    AddOrUpdateDevice(args.Device);
                                }
                                break;
                            // Any other hardware value adds nothing, whatever the advertisement
                            // contains.
                            default:
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device rejected");
                                break;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_CATCH, "exception", ex);
                Mvx.Trace(ex.Message, "Device discovered error");
                AppCenterController.SendInformationToAppCenterAsync(ex);
            }
        }

        /// <summary>
        /// The lookup and the change run on the main thread. A device already listed under the same
        /// Id only gets Update, so repeated advertisements do not create duplicates; a new Id is
        /// appended.
        /// </summary>
        private void AddOrUpdateDevice(Plugin.BLE.Abstractions.Contracts.IDevice device)
        {
            InvokeOnMainThread(() =>
            {
                var viewModel = DiscoveredDevices.FirstOrDefault(d => d.Device.Id == device.Id);
                if (viewModel != null)
                {
                    viewModel.Update();
                }
                else
                {
                    DiscoveredDevices.Add(new DeviceBleDetailViewModel(device));
                }
            });

        }
        /// <summary>
        /// Every device listed here is already present, so each pass through AddOrUpdateDevice only
        /// calls Update on its own entry and nothing is added.
        /// </summary>
        private void RefreshAllDevices()
        {
            foreach (var viewModel in DiscoveredDevices)
            {
                AddOrUpdateDevice(viewModel.Device);
            }
        }
        /// <summary>
        /// Connects the device the user picked when several were listed. The overlay started here
        /// is removed inside ConnectDeviceAsync. Success ends the selection state, and failure
        /// clears the found flag. Exceptions are reported and traced rather than rethrown.
        /// </summary>
        public async Task HandleSelectedDevice(DeviceBleDetailViewModel selectedDevice)
        {
            string methodName = "HandleSelectedDevice";



            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "selectedDevice.bottomToolbarHeight", selectedDevice.bottomToolbarHeight);
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "selectedDevice.bottomToolbarMargin", selectedDevice.bottomToolbarMargin);
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "selectedDevice.bottomToolbarWidth", selectedDevice.bottomToolbarWidth);
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "selectedDevice.ColorState", selectedDevice.ColorState);
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "selectedDevice.Device", selectedDevice.Device);
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "selectedDevice.Id", selectedDevice.Id);
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "selectedDevice.imagesRCplusHeight", selectedDevice.imagesRCplusHeight);
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "selectedDevice.IsConnected", selectedDevice.IsConnected);
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "selectedDevice.Name", selectedDevice.Name);
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "selectedDevice.NameFromGAP", selectedDevice.NameFromGAP);
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "selectedDevice.Rssi", selectedDevice.Rssi);
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "selectedDevice.State", selectedDevice.State);

            LoadingController.StartLoading(MainWifiController.Translator["connecting"]+"...");
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "startLoading", MainWifiController.Translator["connecting"] + "...");

            try
            {

                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ConnectDeviceAsync");
                if (await ConnectDeviceAsync(selectedDevice))
                {
                    many_devices = false;
                }
                else
                {
                    zallazo_device_found = false;
                }
            }
            catch (Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);
                Mvx.Trace(ex.Message, "Selection device error");
            }
        }

        /// <summary>
        /// Connects and sets up one device and returns the result of the service pass. It stops
        /// scanning, waits 20 ms and then 1000 ms, stops scanning again, connects, waits 1000 ms
        /// and runs ConnectToServicesAndSubscribeToCharacteristics. It then records the device,
        /// updates the state text, pops two pages, may read the Meteor version and enables the
        /// icons before returning.
        /// </summary>
        public async Task<bool> ConnectDeviceAsync(DeviceBleDetailViewModel device)

        {
            string methodName = "ConnectDeviceAsync";
            
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "StopScanningForDevicesAsync 1");
            await MainWifiController.BleController.Adapter.StopScanningForDevicesAsync();

            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Task.Delay", TIME_DISCONNECT);
            await Task.Delay(TIME_DISCONNECT);

            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Task.Delay TEST", TIME_DISCONNECT);
            await Task.Delay(TIME_VALUE_UPDATE);

            try
            {

                bool isConnectedToCCEIdevice = false;
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "StopScanningForDevicesAsync 2");
                await MainWifiController.BleController.Adapter.StopScanningForDevicesAsync();


                // A null view model or a null IDevice skips the connection but still runs the page
                // pops, the version check and the icon steps below, and the method returns false.
                if (device != null && device.Device!=null)
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Device", device.Device);
                    // ConnectParameters(true, true) asks Plugin.BLE for auto-connect and forces
                    // the BLE transport.
                    await MainWifiController.BleController.Adapter.ConnectToDeviceAsync(device.Device, new Plugin.BLE.Abstractions.ConnectParameters(true, true));
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Task.Delay TEST", TIME_DISCONNECT);
                    await Task.Delay(TIME_VALUE_UPDATE);
                    LoadingController.StartLoading(MainWifiController.Translator["connecting"] + "...");
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "StartLoading", MainWifiController.Translator["connecting"] + "...");
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ConnectToServicesAndSubscribeToCharacteristics BEGIN");

                    // This flag is what the method returns at the end. A false result does not
                    // stop the steps that follow.
                    isConnectedToCCEIdevice = await ConnectToServicesAndSubscribeToCharacteristics(device);

                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ConnectToServicesAndSubscribeToCharacteristics END");

                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "isConnectedToCCEIdevice", isConnectedToCCEIdevice);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device", device);
                    // ConnectedDevice is set to this view model whatever the service pass
                    // returned.
                    MainWifiController.BleController.ConnectedDevice = device;



                    if (MainWifiController.BleController.ConnectedDevice != null)
                    {

                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "displayState");
                        // Both branches show the same connected text; only an unnamed device also
                        // enables the icons at this point.
                        if (MainWifiController.BleController.ConnectedDevice.Name != null && MainWifiController.BleController.ConnectedDevice.Name!="")
                        {
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisplayState", MainWifiController.Translator["connected"]+" bluetooth");

                            MainWifiController.MainPage.DisplayState(MainWifiController.Translator["connected"] + " bluetooth");
                        }
                        else
                        {
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisplayState", MainWifiController.Translator["connected"] + " bluetooth");
                            MainWifiController.MainPage.DisplayState(MainWifiController.Translator["connected"] + " bluetooth");
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "IconsEnabled 2");
                            MainWifiController.IconsEnabled();
                        }


                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "MainWifiController.BleController.ConnectedDevice != null");
                        MainWifiController.BleController.ConnectedDevice.Update();


                        // In BLE configuration mode the Wi-Fi info popup is shown, bound to the
                        // main page's binding context.
                        if (MainWifiController.BleModeConf == true)
                        {
                            MainWifiController.popupInfoWifiPopup.BindingContext = MainWifiController.MainPage.BindingContext;

                            await MainWifiController.MainPage.Navigation.PushPopupAsync(MainWifiController.popupInfoWifiPopup);
                        }
                    }
                    else
                    {
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "MainWifiController.BleController.ConnectedDevice != null");
                    }
                }
                else
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "device == null");
                }

                    

                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Return to main page");
                // Two pages are popped from the application's main navigation stack to return to
                // the main page.
                await Xamarin.Forms.Application.Current.MainPage.Navigation.PopAsync();

                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Return to main page");
                await Xamarin.Forms.Application.Current.MainPage.Navigation.PopAsync();

                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisplayState", MainWifiController.Translator["connected"] + "Bluetooth");

                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["connected"] + " Bluetooth");


                // The version is read only when the configured private service is this exact UUID.
                // ModelNumber then drives the METEORXC rewrite in WriteToDeviceZALLAZO.
                if (ConfigurationController.ZALLAZO_PRIVATE_SERVICE == "e5b2805f-0127-4c84-aac3-10758a184aff")   
                {

                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "BEGIN", "GetMeteorVersion");
                    ConfigurationController.ModelNumber = await MainWifiController.GetMeteorVersion();
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "END", "GetMeteorVersion");
                }
                // The overlay is removed and the icons enabled on every path that reaches this
                // point, including the null-device path and a service pass that returned false.
                LoadingController.StopLoading();
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "StopLoading");

                MainWifiController.IconsEnabled();
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "IconsEnabled");

                actualiseIxrinixWilIcons();
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "FINISH");
                return isConnectedToCCEIdevice;


            }

            catch (Plugin.BLE.Abstractions.Exceptions.DeviceConnectionException ex)
            {
                // A connection exception whose message contains "GattCallback error: 133" starts a
                // new scan through the main page without awaiting it. Every connection exception
                // removes the overlay and returns false.
                AppCenterController.SendInformationToAppCenterAsync(ex);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_EXCEPTION, "DeviceConnectionException", ex.Message);
                LoadingController.StopLoading();

                if (ex.Message.Contains("GattCallback error: 133"))
                {
                    MainWifiController.MainPage.StartBluetoothScanAsync();
                }
                // The loading overlay is stopped before any new scan is started.
                return false;
            }
            catch (Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_EXCEPTION, "exception.Data", ex.Data);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_EXCEPTION, "exception.HelpLink", ex.HelpLink);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_EXCEPTION, "exception.HResult", ex.HResult);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_EXCEPTION, "exception.InnerException", ex.InnerException);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_EXCEPTION, "exception.Message", ex.Message);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_EXCEPTION, "exception.Source", ex.Source);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_EXCEPTION, "exception.StackTrace", ex.StackTrace);

                // For other exceptions the message must equal this text exactly, whereas the
                // handler above only checks that it contains the text.
                if (ex.Message == "GattCallback error: 133")
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_EXCEPTION, "AUTO RECONNECT");

                    MainWifiController.MainPage.StartBluetoothScanAsync();
                }

                LoadingController.StopLoading();
                return false;
            }
        }
        /// <summary>
        /// Unless "searchModWifi" is set, this triggers a read of the first ZALLAZO characteristic
        /// so the icons reflect the device. The read is not awaited.
        /// </summary>
        private void actualiseIxrinixWilIcons()
        {
            string methodName = "actualiseIxrinixWilIcons";
            try
            {

                // false is passed as the fallback, so the read runs unless searchModWifi has been
                // stored as true.
                if ((bool)ConfigurationController.GetProperties("searchModWifi", false) == false)
                {

                    // Bluetooth must also be on; otherwise only a message is logged.
                    if (MainWifiController.BleController.isOn())
                    {
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "We update the icons");
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ServiceZALLAZO", MainWifiController.BleController?.DeviceBleListVM?.ServiceZALLAZO?.Id);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Characteristic", MainWifiController.BleController?.DeviceBleListVM?.ServiceZALLAZO?.characteristicListVM?.Characteristics[0]?.Id);

                        // Every link is null-conditional, but indexing an empty Characteristics
                        // list still throws; the catch below logs and reports that.
                        MainWifiController.BleController?.DeviceBleListVM?.ServiceZALLAZO?.characteristicListVM?.Characteristics[0]?.ReadAsync();

                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "We have finished updating the icons");

                    }
                    else
                    {
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "We don't have to update the icons because the bluetooth is not ready");
                    }
                }

            }
            catch (Exception ex)
            {
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_CATCH, "exception", ex);
                AppCenterController.SendInformationToAppCenterAsync(ex);
            }
        }
        /// <summary>
        /// Loads the device's services and binds each known UUID to its service view model: GAP,
        /// Device Info, ZALLAZO (two UUIDs), and MLDP. Writes are enabled only at the end of a
        /// successful pass. Returns false for the XC check, a null device, or any error.
        /// </summary>
        public async Task<bool> ConnectToServicesAndSubscribeToCharacteristics(DeviceBleDetailViewModel device)
        {
            string methodName = "ConnectToServicesAndSubscribeToCharacteristics";
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ConnectToServicesAndSubscribeToCharacteristics Wifi : ", device.Name + " - " + device.Id);

            try
            { 

                if (device != null)
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device != null");


                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "LoadServices BEGIN");
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Device: ", device.Device);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device: ", device);
                    // LoadServices fills ServiceListVM.Services from the connected device. The
                    // loop below works from a copy taken after a one-second wait.
                    await ServiceListVM.LoadServices(device.Device);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Device: ", device.Device);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device: ", device);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "LoadServices FIN");

                    

                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Task.Delay TEST", TIME_DISCONNECT);

                    await Task.Delay(TIME_VALUE_UPDATE);

                    // The services are copied into a local list, with their Ids kept alongside,
                    // before any of the subscription awaits run.
                    List<Plugin.BLE.Abstractions.Contracts.IService> services = new List<Plugin.BLE.Abstractions.Contracts.IService>();

                    List<Guid> servicesGuid = new List<Guid>();
                    foreach (var service in ServiceListVM.Services)
                    {
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "service: ", service);
                        services.Add(service);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "service.Id: ", service.Id);
                        servicesGuid.Add(service.Id);
                    }
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisplayState", MainWifiController.Translator["connecting"] + ": " + device.Name + " (" + device.Id + ")...");
                    MainWifiController.MainPage.DisplayState(MainWifiController.Translator["connecting"] + ": " + device.Name + " (" + device.Id + ")...");



                    // The found flag is set before any service is matched, so it is true even when
                    // the device offers none of the known services.
                    zallazo_device_found = true;

                    foreach (var service in services)
                    {
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "service:", service);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "service.Id.ToString().ToLower()", service.Id.ToString().ToLower());
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ConfigurationController.ZALLAZO_PRIVATE_SERVICE.ToLower()", ConfigurationController.ZALLAZO_PRIVATE_SERVICE.ToLower());
                        // Debug path: each service is bound to all four service view models in
                        // turn. With three services, all four end up holding the third one.
                        if (MainWifiController.popupSecretDebugMenu.debug_get_all_services)
                        {
                            ServiceListVM.serviceGAP.Service = service;
                            await ServiceListVM.serviceGAP.SubscribeCharacteristicsDeviceName(service);

                            ServiceListVM.serviceDeviceInfo.Service = service;
                            await ServiceListVM.serviceDeviceInfo.SubscribeCharacteristicsDeviceInfo(service);

                            ServiceListVM.serviceZALLAZO.Service = service;
                            await ServiceListVM.serviceZALLAZO.SubscribeCharacteristicsZALLAZO(service);

                            ServiceListVM.serviceMLDP.Service = service;
                            await ServiceListVM.serviceMLDP.SubscribeCharacteristicsMLDP(service);

                        }
                        else
                        {


                            // Ids are compared as lowercase strings, so the configured UUID
                            // constants match whatever their letter case.
                            if (service.Id.ToString().ToLower() == ConfigurationController.GAP_SERVICE.ToLower())
                            {
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "SubscribeCharacteristicsDeviceName BEGIN", service.Id.ToString().ToLower());
                                ServiceListVM.serviceGAP.Service = service;
                                await ServiceListVM.serviceGAP.SubscribeCharacteristicsDeviceName(service);
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "SubscribeCharacteristicsDeviceName END", service.Id.ToString().ToLower());
                            }
                            else if (service.Id.ToString().ToLower() == ConfigurationController.DEVICE_INFO_SERVICE.ToLower())
                            {
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "SubscribeCharacteristicsDeviceInfo BEGIN", service.Id.ToString().ToLower());
                                ServiceListVM.serviceDeviceInfo.Service = service;
                                await ServiceListVM.serviceDeviceInfo.SubscribeCharacteristicsDeviceInfo(service);
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "SubscribeCharacteristicsDeviceInfo END", service.Id.ToString().ToLower());
                            }
                            else if (service.Id.ToString().ToLower() == ConfigurationController.ZALLAZO_PRIVATE_SERVICE.ToLower())
                            {
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "SubscribeCharacteristicsZALLAZO BEGIN", service.Id.ToString().ToLower());
                                ServiceListVM.serviceZALLAZO.Service = service;
                                await ServiceListVM.serviceZALLAZO.SubscribeCharacteristicsZALLAZO(service);
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "SubscribeCharacteristicsZALLAZO END", service.Id.ToString().ToLower());
                            }
                            else if (service.Id.ToString().ToLower() == "730baaa9-d3b5-4cd4-855d-b64202977ff9")
                            {
                                // This second UUID binds to the same serviceZALLAZO as the
                                // configured private service. If a device offers both, whichever
                                // comes later in the list is kept.
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "SubscribeCharacteristicsZALLAZO BEGIN", service.Id.ToString().ToLower());
                                ServiceListVM.serviceZALLAZO.Service = service;
                                await ServiceListVM.serviceZALLAZO.SubscribeCharacteristicsZALLAZO(service);
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "SubscribeCharacteristicsZALLAZO END", service.Id.ToString().ToLower());
                            }
                            else if (service.Id.ToString().ToLower() == ConfigurationController.MLDP_PRIVATE_SERVICE.ToLower())
                            {
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "SubscribeCharacteristicsMLDP BEGIN", service.Id.ToString().ToLower());
                                ServiceListVM.serviceMLDP.Service = service;
                                await ServiceListVM.serviceMLDP.SubscribeCharacteristicsMLDP(service);
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "SubscribeCharacteristicsMLDP END", service.Id.ToString().ToLower());
                            }
                            else
                            {
                                // Unrecognised services are only logged and stay unbound.
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "unrecognized service", service.Id.ToString().ToLower());
                            }
                        }
                    }

                    // For XC hardware, Characteristic1.is_XC_ZALLAZO must be true after
                    // subscription. Otherwise every device is disconnected and false is returned
                    // without can_write being set.
                    if (ConfigurationController.Hardware== Hardwares.XC && !Characteristic1.is_XC_ZALLAZO)
                    {
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "specific condition for XC devices");
                        await DisconnectAllDevices();
                        return false;
                    }
                    else
                    {
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "NOT specific condition for XC devices");

                        // The title uses the advertised name, or the GAP device name decoded from
                        // hex to ASCII when the name is null or empty.
                        if (device.Name != null && device.Name != "")
                        {
                            ToolbarTitle = device.Name;
                        }
                        else
                        {
                            ToolbarTitle = CharacteristicDeviceName.CharacteristicValueHexToAscii;

                        }


                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "displayState connected");
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device", device);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.ColorState", device.ColorState);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Device", device.Device);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Device.Name", device.Device.Name);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Device.NativeDevice", device.Device.NativeDevice);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Device.Rssi", device.Device.Rssi);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Device.State", device.Device.State);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Id", device.Id);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Name", device.Name);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.NameFromGAP", device.NameFromGAP);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Rssi", device.Rssi);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.State", device.State);

                        if (device.Name != null && device.Name != "")
                        {
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisplayState", MainWifiController.Translator["connected"] + " bluetooth");
                            MainWifiController.MainPage.DisplayState(MainWifiController.Translator["connected"] + " bluetooth");
                        }
                        else
                        {

                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisplayState", MainWifiController.Translator["connected"] + " bluetooth");
                            MainWifiController.MainPage.DisplayState(MainWifiController.Translator["connected"] + " bluetooth");
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "IconsEnabled");
                            MainWifiController.IconsEnabled();
                        }

                        // In the connection flow can_write becomes true only here, at the end of a
                        // successful pass; TryStartScanning sets it false before each scan.
                        MainWifiController.BleController.can_write = true;
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "FINISH WITH NO ERROR");

                        return true;
                    }

                }
                else
                {

                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisplayState", MainWifiController.Translator["scan_error"]);
                    MainWifiController.MainPage.DisplayState(MainWifiController.Translator["scan_error"]);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "stopLoading");
                    LoadingController.StopLoading();
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "device == null");
                    return false;
                }

            }

            catch (Exception ex)
            {
                // Any error while loading or subscribing shows connection_error, removes the
                // overlay and returns false. Service bindings made before the error stay in place.
                AppCenterController.SendInformationToAppCenterAsync(ex);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_CATCH, "Exception : ", MainWifiController.Translator["connection_error"]);
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["connection_error"]);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_CATCH, "stopLoading");
                LoadingController.StopLoading();

                Mvx.Trace(ex.Message, "Connect to services error");
                return false;

            }

        }

        /// <summary>
        /// A new command is created each time this property is read. It disconnects through the
        /// shared controller's DeviceBleListVM rather than this instance directly.
        /// </summary>
        public MvxCommand DisconnectCommand => new MvxCommand(async () => await MainWifiController.BleController.DeviceBleListVM.DisconnectAllDevices());

        /// <summary>
        /// When a link drops, the listed entry and the tracked device are refreshed and
        /// ConnectedDevice is cleared. All devices are then disconnected without awaiting, popups
        /// are closed and the icons are disabled.
        /// </summary>
        private void OnDeviceConnectionLost(object sender, DeviceErrorEventArgs e)
        {
            string methodName = "OnDeviceConnectionLost";

            try
            {
                var connectedDevice = DiscoveredDevices.FirstOrDefault(d => d.Id == e.Device.Id);

                connectedDevice.Update();





                if (MainWifiController.BleController.ConnectedDevice != null)
                {
                    MainWifiController.BleController.ConnectedDevice.Update();
                }

                // ConnectedDevice is cleared before DisconnectAllDevices runs, so that call only
                // walks the adapter's ConnectedDevices list.
                MainWifiController.BleController.ConnectedDevice = null;
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_DEBUG, "DEBUG");
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ConnectedDevice", "null");
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_DEBUG, "DEBUG");

                MainWifiController.BleController.DeviceBleListVM.DisconnectAllDevices();
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_DEBUG, "DEBUG");
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisconnectAllDevices");
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_DEBUG, "DEBUG");
                // The connection_lost text is skipped in BLE configuration mode, where the Wi-Fi
                // association popup flow owns the screen.
                if (!MainWifiController.BleModeConf)
                {

                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisplayState", MainWifiController.Translator["connection_lost"]);
                    MainWifiController.MainPage.DisplayState(MainWifiController.Translator["connection_lost"]);
                }
                // All popups are closed, with animation and without awaiting.
                MainWifiController.MainPage.Navigation.PopAllPopupAsync(true);
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "PopAllPopupAsync");
                MainWifiController.MainPage.IconsDisabled();
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "IconsDisabled");
            }
            catch (Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);
                Mvx.Trace(ex.Message, "Connection lost error");
            }
        }
        /// <summary>
        /// Disposes and clears the scan token; with the token already null it does nothing.
        /// </summary>
        private void CleanupCancellationToken()
        {
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Dispose();
            }

            _cancellationTokenSource = null;
        }

       /// <summary>
       /// Disconnects the tracked ConnectedDevice first, then each device the adapter reports as
       /// connected, awaiting each one in turn. IsConnectedToADevice is set false at the end even
       /// when nothing was connected.
       /// </summary>
       public async Task DisconnectAllDevices()
        {
            
            string methodName = "DisconnectAllDevices";
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "BEGIN");
            if (MainWifiController.BleController.ConnectedDevice != null)

            {
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisconnectDevice(MainWifiController.BleController.ConnectedDevice.Device)");
                await DisconnectDevice(MainWifiController.BleController.ConnectedDevice.Device);
            }



            foreach (var connectedDevice in MainWifiController.BleController.Adapter.ConnectedDevices)
            {
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisconnectDevice(connectedDevice)");
                await DisconnectDevice(connectedDevice);
            }
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "END");
            MainWifiController.IsConnectedToADevice = false;
        }

        /// <summary>
        /// Acts only when the device's state name is not "Disconnected". After a disconnect it
        /// refreshes and clears ConnectedDevice, resets the title and disables the icons. The
        /// disconnected state text is shown even when the disconnect call threw.
        /// </summary>
        private async Task DisconnectDevice(Plugin.BLE.Abstractions.Contracts.IDevice device)
        {
            string methodName = "DisconnectDevice";
            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "START");

            // The state is compared by its enum name, so every other state, such as a connecting
            // or connected one, leads to a disconnect attempt.
            if (device.State.ToString() != "Disconnected")
            {
                try
                {
                    
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Id", device.Id);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Name", device.Name);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.NativeDevice", device.NativeDevice);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.Rssi", device.Rssi);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "device.State", device.State);

                    await MainWifiController.BleController.Adapter.DisconnectDeviceAsync(device);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "CharacteristicDetailViewModel.DisconnectDeviceAsync: ", device.Name + " - " + device.Id);
                    // ConnectedDevice is refreshed and cleared after disconnecting whichever
                    // device was passed in.
                    if (MainWifiController.BleController.ConnectedDevice != null)
                    {
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ConnectedDevice : ", MainWifiController.BleController.ConnectedDevice);

                        MainWifiController.BleController.ConnectedDevice.Update();
                    }
                    MainWifiController.BleController.ConnectedDevice = null;
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "MainWifiController.BleController.ConnectedDevice = null");
                    
                    ToolbarTitle = MainWifiController.Translator["disconnected"];
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ConnectedDevice : ", MainWifiController.BleController.ConnectedDevice);
                    MainWifiController.MainPage.IconsDisabled();
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "IconsDisabled");


                }
                catch (Exception ex)
                {
                    AppCenterController.SendInformationToAppCenterAsync(ex);
                    Mvx.Trace(ex.Message, "Disconnect error");
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_CATCH, "exception.Message", ex.Message);

                }
                DebugController.PrintToConsole(GetType().Name, methodName, "DisplayState", MainWifiController.Translator["disconnected"]);
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["disconnected"]);

                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "END");
            }
        }
        /// <summary>
        /// Every listed entry is refreshed through AddOrUpdateDevice and the icons are disabled;
        /// ConnectedDevice is left untouched here.
        /// </summary>
        private void OnDeviceDisconnected(object sender, DeviceEventArgs e)
        {
            string methodName = "OnDeviceDisconnected";
            try
            {
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "RefreshAllDevices");
                RefreshAllDevices();
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "IconsDisabled");
                MainWifiController.MainPage.IconsDisabled();
            }
            catch (Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);
                Mvx.Trace(ex.Message, "Device disconnected error");
            }
        }

       




        /// <summary>
        /// Sends one key and value command to the connected device through the MLDP characteristic.
        /// Each check at the top may remove the overlay or disconnect, but none of them returns.
        /// Only the combined test further down decides whether anything is sent.
        /// </summary>
        public async Task WriteToDeviceZALLAZO(string key, string value)
        {
            string methodName = "WriteToDeviceZALLAZO";

            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "startLoading");
            LoadingController.StartLoading(MainWifiController.Translator["updating"]);

            try
            {
                // A token left by an earlier call that found no device is cancelled here, and the
                // overlay is removed.
                if (_cancellationTokenWrite != null)
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "_cancellationTokenWrite.Cancel());");
                    _cancellationTokenWrite.Cancel();
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "StopLoading");
                    LoadingController.StopLoading();
                }
                // With the debug return display on, the overlay is removed at once.
                if (MainWifiController.popupSecretDebugMenu.debug_show_ble_return)
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "popupSecretDebugMenu");
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "StopLoading");
                    LoadingController.StopLoading();
                }
                // Before any scan cycle has started, every device is disconnected without
                // awaiting, and the send test below rejects the write.
                if (has_refresh == false)
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "checking if a scan has been done once");
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "StopLoading");
                    LoadingController.StopLoading();
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "DisconnectAllDevices");
                    DisconnectAllDevices();
                }
                // A scan in progress disconnects every device and removes the overlay; the send
                // test below also fails.
                if (IsScanning)
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "checking if device's BLE not scanning");
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "DisconnectAllDevices");
                    DisconnectAllDevices();

                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "StopLoading");
                    LoadingController.StopLoading();

                }
                // Bluetooth not in the On state is handled the same way: disconnect, remove the
                // overlay, send nothing.
                if (MainWifiController.BleController.BluetoothLe.State != Plugin.BLE.Abstractions.Contracts.BluetoothState.On)
                {

                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "checking if device's BLE is ON");
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "DisconnectAllDevices");
                    DisconnectAllDevices();
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "StopLoading");
                    LoadingController.StopLoading();

                }
                // Writes not enabled: the icons are disabled, devices are disconnected, the stored
                // theme is reapplied with "modern" as the fallback, and the overlay is removed.
                if (MainWifiController.BleController.can_write == false)
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "IconsDisabled");
                    MainWifiController.MainPage.IconsDisabled();
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisconnectAllDevices");
                    DisconnectAllDevices();

                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "ChangeTheme ", (string)ConfigurationController.GetProperties("theme", "modern"));
                    ThemesController.ChangeTheme((string)ConfigurationController.GetProperties("theme", "modern"));
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "StopLoading");
                    LoadingController.StopLoading();
                }
                // While characteristics are updating, the key and value are logged and the overlay
                // removed; the send test below rejects the write.
                if (MainWifiController.BleController.is_updating == true)
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "checking if characteristics are not updating");

                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "key", key);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "value", value);
                    DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "StopLoading");
                    LoadingController.StopLoading();
                }

                // All five conditions checked one by one above must hold together. For example,
                // has_refresh true, not scanning, Bluetooth On, can_write true and is_updating
                // false lets the call go on to the connected-device check.
                if (has_refresh && IsScanning == false && MainWifiController.BleController.BluetoothLe.State == Plugin.BLE.Abstractions.Contracts.BluetoothState.On && MainWifiController.BleController.can_write && MainWifiController.BleController.is_updating == false)
                {
                    if (MainWifiController.BleController.ConnectedDevice != null)
                    {
                        // For the METEORXC model, an "mf" command whose value contains "[0," is
                        // rewritten. Key "mf" with value "[0,12]" becomes key "m1" with value
                        // "[4,-12]"; every "[0," in the value is replaced.
                        if (ConfigurationController.ModelNumber == "METEORXC")
                        {
                            if (key == "mf" && value.Contains("[0,"))
                            {
                                key = key.Replace("mf", "m1");
                                value = value.Replace("[0,", "[4,-");
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "OVERRIDE.Write_ZALLAZO_Async: {\"" + key + "\":" + value + "}");

                            }
                        }

                        string data = "";
                        // The value is inserted as raw text, so it must already fit the target
                        // format. Key "cn" with value "5" gives {"cn":5}, and a string value has
                        // to carry its own quotes.
                        switch (key)
                        {
                            case "projecteur":
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_CASES, "switch case projecteur");

                                data = "{\"" + key + "\":" + value + "}";
                                break;
                            case "cn":
                                key = "cn";
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_CASES, "switch case cn");

                                data = "{\"" + key + "\":" + value + "}";
                                break;

                            // Other keys: in BLE configuration mode, key and value are joined with
                            // a comma inside braces with no quotes added, so key "a" and value "1"
                            // give {a,1}. Otherwise the quoted-key form shown above is used.
                            default:
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_CASES, "switch case default");

                                if (MainWifiController.BleModeConf == true && data!= "{\"projecteur\":251}")
                                {
                                    data = "{" + key + "," + value + "}";
                                }
                                else
                                { 
                                    data = "{\"" + key + "\":" + value + "}";
                                }
                                break;
                        }
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Write_ZALLAZO_Async", data + " (décimal)"); 

                        // These checks only log which link of the MLDP chain is null; the write
                        // below runs only when the characteristic itself exists.
                        if (ServiceListVM == null)
                        {
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "ServiceListVM is null");
                        }
                        if (ServiceListVM?.serviceMLDP == null)
                        {
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "serviceMLDP is null");
                        }
                        if (ServiceListVM?.serviceMLDP?.characteristicListVM == null)
                        {
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "characteristicListVM is null");
                        }
                        if (ServiceListVM?.serviceMLDP?.characteristicListVM?.CharacteristicMLDP == null)
                        {
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "CharacteristicMLDP is null");
                        }
                        if (ServiceListVM?.serviceMLDP?.characteristicListVM?.CharacteristicMLDP?.Characteristic == null)
                        {
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_ERROR, "Characteristic is null");
                        }
                        if(ServiceListVM?.serviceMLDP?.characteristicListVM?.CharacteristicMLDP?.Characteristic != null)
                        {
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Debut de WriteAsync");

                            // The command text is encoded as UTF-8 and written to the MLDP
                            // characteristic; the write task is not awaited here.
                            ServiceListVM?.serviceMLDP?.characteristicListVM?.CharacteristicMLDP?.Characteristic.WriteAsync(Encoding.UTF8.GetBytes(data));
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Fin de WriteAsync");
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "Fin de WriteAsync");

                            // In BLE configuration mode, a write that reaches this point is
                            // reported as a successful association. Popups close, the Wi-Fi view's
                            // icons are hidden and a wifi_warming_up overlay is shown.
                            if (MainWifiController.BleModeConf == true && data!= "{\"projecteur\":251}")
                            {
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "DisplayState", MainWifiController.Translator["successful_association"]);
                                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["successful_association"]);
                                await MainWifiController.MainPage.Navigation.PopAllPopupAsync(true);
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "PopAllPopupAsync");
                                LoadingController.StopLoading();
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "stopLoading");
                                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.HideIcons();
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "HideIcons");
                                LoadingController.StartLoading(MainWifiController.Translator["wifi_warming_up"]);
                                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "startLoading wifi_warming_up");
                            }
                        }


                        // After one second the overlay is removed, so the warming-up overlay stays
                        // for about one second. In configuration mode a second one-second wait and
                        // another removal follow.
                        await Task.Delay(TIME_VALUE_UPDATE);
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "1 : await Task.Delay(", TIME_VALUE_UPDATE.ToString() + "));");
                        LoadingController.StopLoading();
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "stopLoading 1");

                        if (MainWifiController.BleModeConf == true && data != "{\"projecteur\":251}")
                        {
                            await Task.Delay(TIME_VALUE_UPDATE);
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "2 : await Task.Delay(", TIME_VALUE_UPDATE.ToString() + "));");
                            LoadingController.StopLoading();
                            DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "stopLoading");
                        }
                        
                    }
                    else
                    {
                        // No connected device: a write token is created, the icons are disabled
                        // and the overlay is removed, and nothing is sent.
                        _cancellationTokenWrite = new CancellationTokenSource();
                        DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "_cancellationTokenWrite = new CancellationTokenSource());");
                        DebugController.PrintToConsole(GetType().Name, methodName, "INFO", "IconsDisabled");

                        MainWifiController.MainPage.IconsDisabled();
                        LoadingController.StopLoading();
                        DebugController.PrintToConsole(GetType().Name, methodName, "INFO", "stopLoading");
                    }



                }

                // Any write token is disposed and cleared before the method ends, and the overlay
                // is removed once more.
                if (_cancellationTokenWrite != null)
                {
                    _cancellationTokenWrite.Dispose();

                    _cancellationTokenWrite = null;
                    LoadingController.StopLoading();
                }


            }
            catch (Exception ex)
            {
                // Any error is reported and traced and the overlay is removed. The exception is
                // not rethrown, so callers awaiting this method see it complete normally.
                AppCenterController.SendInformationToAppCenterAsync(ex);
                Mvx.Trace(ex.Message, "WriteToDeviceZALLAZO error");
                DebugController.PrintToConsole(GetType().Name, methodName, DebugController.DEBUG_KEY_INFO, "stopLoading");
                LoadingController.StopLoading();


            }
        }
    }
}
