/*
 * Drives Wi-Fi device discovery, connection and command sending for the UI. The network work is
 * handed to MainWifiController.TcpUdpController, and shared state such as the discovered-device
 * collection, the connected device and configuration flags is read from static controllers.
 * TryGetUdpWifiDeviceZALLAZO first disconnects any current device, starts a UDP search and waits
 * 1.5 seconds. It then branches on how many devices were collected: it retries when none arrived,
 * connects directly to a single one, and switches the page into a selection list when there are
 * several. Both the single-device branch and HandleSelectedDevice go through ConnectDevice, which
 * opens a TCP link only when the controller's device_found flag is set. WriteToDeviceZALLAZO
 * builds a one-key JSON command and sends it over TCP or hands it to the BLE view model, depending
 * on the searchModWifi setting and the connection state.
 */
using Library_Wifi_Xamarin.Controllers;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.ViewModels.Wifi
{
    /// <summary>
    /// View model for the Wi-Fi device list page; its bindable properties raise change
    /// notifications through BaseViewModel.RaisePropertyChanged, so the page follows the outcome of
    /// each scan.
    /// </summary>
    public class DeviceWifiListViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing field for many_devices; it becomes true only after a scan collects more than one
        /// device, and every other outcome sets it back to false.
        /// </summary>
        bool _many_devices;
        /// <summary>
        /// Counts consecutive empty scans in TryGetUdpWifiDeviceZALLAZO. It is reset to 0 only when
        /// the maximum number of trials is reached.
        /// </summary>
        int number_of_trials = 0;
        private CancellationTokenSource _cancellationTokenWrite;

        string _toolbarTitle = "";
        /// <summary>
        /// Toolbar text; becomes the translated select_device prompt when several devices are
        /// found, and "Name (IP)" once ConnectDevice succeeds.
        /// </summary>
        public string ToolbarTitle
        {
            get { return _toolbarTitle; }
            set
            {
                // Comparing before assigning means that setting the same title again raises no
                // PropertyChanged.
                if (value != _toolbarTitle)
                {
                    _toolbarTitle = value;
                    RaisePropertyChanged(() => ToolbarTitle);
                }
            }
        }

        /// <summary>
        /// Set once in the constructor; the no-device branch of TryGetUdpWifiDeviceZALLAZO writes
        /// -2 into its color_nr.
        /// </summary>
        public CharacteristicWifiDetailViewModel Characteristic1 { get; private set; }

        public DeviceWifiListViewModel(CharacteristicWifiDetailViewModel characteristic1)
        {
            Characteristic1 = characteristic1;
        }

        // Are we in zallazo device mode
        public bool Zallazo_device_found { get; set; }

        // Is the router refresh button displayed
        public bool Has_refresh { get; set; }

        // Is the software in demo mode or no
        public bool Is_demo_mode { get; set; }

        public bool many_devices
        {
            get { return _many_devices; }
            // Same guard as ToolbarTitle: a notification is raised only when the value actually
            // changes, so the bound list visibility is not refreshed needlessly.
            set { if (value != _many_devices) { _many_devices = value; RaisePropertyChanged(() => many_devices);}}
        }

        /// <summary>
        /// Linked to the value label depending on if the wifi is activated on the smartphone or not
        /// </summary>
        public bool IsStateOn
        {
            get
            {
                // Computed from the controller on every read instead of being stored in this
                // class.
                return MainWifiController.WifiController.State;
            }
        }
        /// <summary>
        /// Linked to the value label depending on if the wifi is activated on the smartphone or not
        /// </summary>
        public string StateText
        {
            get { return GetStateText(); }
        }
        /// <summary>
        /// Returns fixed English strings, while the rest of this class takes its text from
        /// MainWifiController.Translator.
        /// </summary>
        private string GetStateText()
        {
            if (MainWifiController.WifiController.State)
            {
                return "Wifi on";
            }
            else
            {
                return "Wifi off";
            }
        }

        private bool IsScanning
        {
            get { return MainWifiController.TcpUdpController.IsScanning; }
        }

        /// <summary>
        /// Returns the controller's own collection reference, so the UDP search fills the same list
        /// the page binds to, and the counts tested in TryGetUdpWifiDeviceZALLAZO show whatever
        /// arrived before the delay ended.
        /// </summary>
        public ObservableCollection<DeviceWifiDetailViewModel> DiscoveredWifiDevices
        {
            get { return MainWifiController.TcpUdpController.DiscoveredWifiDevices; }
        }

        #region Intialialization- and handle selection methods

        /// <summary>
        /// Try to find a udp wifi device Zallazo and if no suit alert the user of logi 
        /// If a device found, connect to it
        /// </summary>
        public async Task TryGetUdpWifiDeviceZALLAZO()
        {
            // Method name reused as the tag of every log line below.
            string methode = "TryGetUdpWifiDeviceZALLAZO";
            DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"TryGetUdpWifiDeviceZALLAZO BEGIN");

            // Close the last TCP socket if there was one
            await MainWifiController.MainPage.bindingContext.DeviceWifiListVM.DisconnectAllWifiDevices();
            DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"DisconnectAllWifiDevices");

            // The internet check gates the whole attempt; without a connection the user only gets
            // the no_wifi_connection state and a 2000 ms error toast.
            if (MainWifiController.WifiController.DoIHaveInternet())
            {
                // Page flags are reset at the start of every attempt, retries included, so a
                // result from an earlier scan is not shown while the new one runs.
                Zallazo_device_found = false;
                Has_refresh = true;
                many_devices = false;

                DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"DisplayState", $"{MainWifiController.Translator["scanning"]}...");
                MainWifiController.MainPage.DisplayState($"{MainWifiController.Translator["scanning"]}...");
                DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"startLoading", $"{MainWifiController.Translator["scanning"]}...");
                LoadingController.StartLoading($"{MainWifiController.Translator["scanning"]}...");

                // Checked a second time; if the connection is gone by now, the loading indicator
                // stops and the count below is read without starting a new search.
                if (MainWifiController.WifiController.DoIHaveInternet())
                {
                    // We are looking for all devices with a udp port open
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"GetUdpWifiDeviceZALLAZO");
                    // Starts the UDP search; the fixed 1500 ms wait after it is the only wait, so
                    // devices that answer later are not included in this attempt's count.
                    MainWifiController.TcpUdpController.GetUdpWifiDeviceZALLAZO();
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"Delay");
                    await Task.Delay(1500);
                }
                else
                {
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"stopLoading");
                    LoadingController.StopLoading(true);
                }
                DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"DiscoveredWifiDevices.Count", DiscoveredWifiDevices.Count);
                // Zero devices leads to a retry until max_number_of_trials is reached. Example
                // with a maximum of 3: the first and second empty scans raise number_of_trials to
                // 1 and 2, and each starts a new attempt. The third empty scan makes it 3, which
                // is not below 3, so the counter resets to 0, loading stops and
                // unsuccessful_search is shown.
                if (DiscoveredWifiDevices.Count == 0)
                {
                    number_of_trials += 1;
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"number_of_trials", number_of_trials);
                    if (number_of_trials < MainWifiController.max_number_of_trials)
                    {
                        // The new attempt is started without await, so this call returns while the
                        // next attempt, with its own disconnect, scan and delay, goes on
                        // separately.
                        TryGetUdpWifiDeviceZALLAZO();
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"TryGetUdpWifiDeviceZALLAZO");
                    }
                    else
                    {
                        number_of_trials = 0;    
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"number_of_trials", number_of_trials);
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"stopLoading");
                        LoadingController.StopLoading(true);
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"DisplayState", $"{MainWifiController.Translator["unsuccessful_search"]}");
                        MainWifiController.MainPage.DisplayState($"{MainWifiController.Translator["unsuccessful_search"]}");
                    }

                }
                else if(DiscoveredWifiDevices.Count == 1) 
                {
                    // A single device is stored as the controller's ConnectedDevice before
                    // ConnectDevice runs, because ConnectDevice and later writes read that shared
                    // property.
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"DiscoveredWifiDevices.Count1");
                    //We connect to the single device found
                    MainWifiController.TcpUdpController.ConnectedDevice = DiscoveredWifiDevices[0] as DeviceWifiDetailViewModel;
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"many_devices", many_devices);
                    many_devices = false;
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"zallazo_device_found", Zallazo_device_found);
                    Zallazo_device_found = true;

                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"ConnectDevice");
                    // The boolean from ConnectDevice is not checked here, so loading stops and the
                    // page is popped whether or not the TCP link was opened.
                    await ConnectDevice(MainWifiController.TcpUdpController.ConnectedDevice);
                    LoadingController.StopLoading(true);

                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"Return to main page");
                    // Pops the current page off the main page's navigation stack, returning to the
                    // page beneath it.
                    await Xamarin.Forms.Application.Current.MainPage.Navigation.PopAsync();
                }
                else if(DiscoveredWifiDevices.Count > 1)
                {
                    // With several devices no connection is made; the toolbar asks for a choice,
                    // many_devices puts the page into selection mode, and the choice is left to
                    // HandleSelectedDevice.
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"DiscoveredWifiDevices.Count > 1");
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"select_device");
                    ToolbarTitle = $"{MainWifiController.Translator["select_device"]}";
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"many_devices", many_devices);
                    many_devices = true;
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"zallazo_device_found", Zallazo_device_found);
                    Zallazo_device_found = true;

                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"stopLoading");
                    LoadingController.StopLoading(true);
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"Return to main page");
                    await Xamarin.Forms.Application.Current.MainPage.Navigation.PopAsync();
                }
                //If no device is found
                else
                {
                    // ConfirmAsync resolves to true when the use_ble_mode button is chosen. That
                    // path tears down both the Wi-Fi and the BLE connections, then switches the
                    // app to BLE mode and starts a BLE scan.
                    if (await MainWifiController.UserDialogs.ConfirmAsync($"{MainWifiController.Translator["no_device_found"]}", null, $"{MainWifiController.Translator["use_ble_mode"]}", $"{MainWifiController.Translator["close_window"]}"))
                    {
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"ConfirmAsync");
                        await MainWifiController.WifiController.DeviceWifiListVM.DisconnectAllWifiDevices();
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"DisconnectAllWifiDevices");
                        // We need to disconnect all devices from the bluetooth as well
                        // but without falling into an infinite loop
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"DisconnectAllDevices");
                        await MainWifiController.BleController.DeviceBleListVM.DisconnectAllDevices();
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"DisplayState ", MainWifiController.Translator["disconnected"]);
                        MainWifiController.MainPage.DisplayState(MainWifiController.Translator["disconnected"]);
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"IconsDisabled");
                        MainWifiController.MainPage.IconsDisabled();

                        MainWifiController.BleModeConf = false;
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"BleModeConf ", MainWifiController.BleModeConf);
                        // Persisting false here is what later makes WriteToDeviceZALLAZO choose
                        // the BLE path, since it reads the same searchModWifi key.
                        ConfigurationController.SetProperties("searchModWifi", false);
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"searchModWifi ", false);
                        MainWifiController.MainPage.ActualiseBleWifiIcon();

                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"ic_search_ble");
                        await MainWifiController.MainPage.bindingContext?.DeviceBleListVM?.TryStartScanning(ask_demo_mode: true);
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"TryStartScanning");
                    }
                    // Whichever button was pressed, loading stops and the no-device state is shown
                    // after the dialog closes.
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"stopLoading");
                    LoadingController.StopLoading(true);
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"DisplayState", $"{MainWifiController.Translator["no_device_found"]}");
                    MainWifiController.MainPage.DisplayState($"{MainWifiController.Translator["no_device_found"]}");
                    // The same value -2 goes into both Characteristic1.color_nr and
                    // MainWifiController.current_color, keeping the two in step.
                    Characteristic1.color_nr = -2;
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"color_nr", Characteristic1.color_nr);
                    MainWifiController.current_color = -2;
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"current_color", MainWifiController.current_color);
                    many_devices = false;
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"many_devices", many_devices);
                    Zallazo_device_found = false;
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"zallazo_device_found", Zallazo_device_found);
                }    
            }
            // If there is no internet connection
            else
            {
                DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"displayState ", MainWifiController.Translator["no_wifi_connection"]);
                // No internet: the number_of_trials counter and the page flags are left untouched,
                // and only the state text and the toast change.
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["no_wifi_connection"]);
                DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"ShowError no_wifi_connection");
                MainWifiController.UserDialogs.ShowError($"{MainWifiController.Translator["no_wifi_connection"]}", 2000);
            }
        }

        /// <summary>
        /// Handle the wifi device on tap
        /// </summary>
        /// <param name="selectedDevice">the selected device</param>
        public async Task HandleSelectedDevice(DeviceWifiDetailViewModel selectedDevice)
        {
            //Display the "connecting..." message
            MainWifiController.UserDialogs.ShowLoading($"{MainWifiController.Translator["connecting"]}...");
            // Loading is opened with UserDialogs directly and closed with
            // LoadingController.StopLoading, on the normal path and on the exception path alike.
            try
            {
                // Device selection connection
                if (await ConnectDevice(selectedDevice))
                {
                    // Success ends selection mode. Failure clears Zallazo_device_found and leaves
                    // many_devices as it was, so the list stays available for another choice.
                    many_devices = false;
                }
                else
                {
                    Zallazo_device_found = false;
                }
                DebugController.PrintToConsole($"{GetType().Name}", $"{"HandleSelectedDevice"}", "INFOS", "stopLoading");
                // Closing the "connecting..." message
                LoadingController.StopLoading(true);
            }
            catch (Exception ex)
            {
                // Exceptions from ConnectDevice are sent to App Center without awaiting and
                // traced; they are not rethrown, so the caller sees a completed task.
                AppCenterController.SendInformationToAppCenterAsync(ex);
                MvvmCross.Platform.Mvx.Trace(ex.Message, "Selection device error");
                LoadingController.StopLoading(true);
            }
        }

        /// <summary>
        /// Connect to a wifi device 
        /// </summary>
        /// <param name="device">the device to connect</param>
        public async Task<bool> ConnectDevice(DeviceWifiDetailViewModel device)
        {
            //We create a tcp socket to the device
            if (MainWifiController.TcpUdpController.device_found==true) {
                //We create a tcp socket for zallazo devices
                await MainWifiController.TcpUdpController.ConnectTcpDeviceZALLAZO(device);
                // Success depends only on the device_found flag checked before
                // ConnectTcpDeviceZALLAZO. Once that awaited call finishes, the title is built
                // from the device's Name and IpAddress, and the shared IsConnectedToADevice flag
                // is raised.
                ToolbarTitle = device.Name+" ("+device.IpAddress+")";
                MainWifiController.IsConnectedToADevice = true;
                return true;
            }
            else
            {
                // When device_found is false nothing is opened: an error toast is shown for 2000
                // ms and false is returned, which HandleSelectedDevice turns into
                // Zallazo_device_found = false.
                DebugController.PrintToConsole($"{GetType().Name}", $"{"ConnectDevice"}", "INFOS", $"displayState no_device_found");
                MainWifiController.UserDialogs.ShowError($"{MainWifiController.Translator["no_device_found"]}", 2000);
                return false;
            }
        }
   
        #endregion
     
        /// <summary>
        /// Puts the main page into the no_connected_device state and disables its icons before
        /// awaiting the TCP disconnect, so the UI already shows the device as disconnected while
        /// the socket closes. TryGetUdpWifiDeviceZALLAZO calls it, through the main page's binding
        /// context, at the start of every attempt.
        /// </summary>
        public async Task DisconnectAllWifiDevices()
        {
            DebugController.PrintToConsole($"{GetType().Name}", $"{"DisconnectAllWifiDevices"}", "INFOS", $"DisconnectAllWifiDevices");
            DebugController.PrintToConsole($"{GetType().Name}", $"{"DisconnectAllWifiDevices"}", "INFOS", $"DisplayState", $"{MainWifiController.Translator["no_connected_device"]}");
            MainWifiController.MainPage.DisplayState($"{MainWifiController.Translator["no_connected_device"]}");
            MainWifiController.MainPage.IconsDisabled();
            DebugController.PrintToConsole($"{GetType().Name}", $"{"DisconnectAllWifiDevices"}", "INFOS", $"IconsDisabled");
            DebugController.PrintToConsole($"{GetType().Name}", $"{"DisconnectAllWifiDevices"}", "INFOS", $"displayState no_connected_device");
            // We disconnect all zallazo devices
            await MainWifiController.TcpUdpController.DisconnectTcpDeviceZALLAZO();
            DebugController.PrintToConsole($"{GetType().Name}", $"{"DisconnectAllWifiDevices"}", "INFOS", $"DisconnectTcpDeviceZALLAZO");
        }
        
        /// <summary>
        /// Write a json string to a zallazo wifi device
        /// </summary>
        /// <param name="key">cubedm2_command in practice</param>
        /// <param name="value">value of the command</param>
        public async Task WriteToDeviceZALLAZO(string key, string value)
        {
            // Method name reused as the tag of every log line below.
            string methode = "WriteToDeviceZALLAZO";
            // For the two hardware types tested, a write goes out only if the main page's touched
            // flag is set, and the flag is cleared before sending, so each touch allows one write.
            // A write without a touch stops loading and returns.
            if (ConfigurationController.Hardware == Hardwares.Meteor || ConfigurationController.Hardware == Hardwares.Orpheo)
            {
                if (MainWifiController.MainPage.touched == false)
                {
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"ABORT : we pass this writing because the application has not been touched on the main screen");
                    LoadingController.StopLoading(true);
                    return;
                }
                MainWifiController.MainPage.touched = false;
                DebugController.PrintToConsole($"{GetType().FullName}", $"{methode}", "INFOS", $"touched", MainWifiController.MainPage.touched);
            }
            // If we can't write on zallazo devices, ABORT
            if (MainWifiController.EnablePermissionToWriteOnZALLAZODevices == false)
            {
                DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"ABORT : permission to write on zallazo devices is disabled");
                return;
            }
            // This setting picks the transport: true allows the TCP path below, false leads to the
            // BLE path.
            bool mode_wifi = (bool)ConfigurationController.GetProperties("searchModWifi", false);
            DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"mode_wifi", mode_wifi);

            DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"water_temp test", MainWifiController.BleController.DeviceBleListVM.Characteristic1.water_temp);
            DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"water_temp test", MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.water_temp);
            // When the private service identifier is anything other than this value, a write is
            // sent only once the active transport has reported readings. "Not fully connected"
            // means water_temp (decoded into Characteristic2) and ax1_on_halfhours are both still 0,
            // read where both transports' frames are decoded. When the identifier equals
            // this value, that check is skipped entirely.
            if (ConfigurationController.ZALLAZO_PRIVATE_SERVICE != "965d5ba9-e309-4de6-9ed6-2f10c79e6c9a")
            {
                if (mode_wifi == false)
                {
                    // In either mode the test reads the BLE view model's
                    // Characteristic2.water_temp and Characteristic1.ax1_on_halfhours; a write is
                    // dropped only when both are 0, so one nonzero reading lets it through.
                    if (MainWifiController.BleController.DeviceBleListVM.Characteristic2.water_temp == 0 && MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax1_on_halfhours == 0)
                    {
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"ABORT 1 : we are not fully connected");
                        return;
                    }
                }
                else
                {
                    if (MainWifiController.BleController.DeviceBleListVM.Characteristic2.water_temp == 0 && MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax1_on_halfhours == 0)
                    {
                        DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"ABORT 3 : we are not fully connected");
                        return;
                    }
                }
            }

            DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"NOT ABORTED");
            DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"key", key);
            DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"value", value);

            // We keep in memory the color on which we currently are
            if (value == "12" || value == "13" || value == "14" || value == "15")
            {
                // Exact string matches: "12"–"15" set FreezeFavoriteColor to 1, "23"–"25" set it
                // to 19, "11" or "26" set it to 11, and any other value sets it to 0. So "12"
                // matches, but "012" or " 12" falls to 0.
                MainWifiController.FreezeFavoriteColor = 1; // We freeze the blue favorite color
                DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"FreezeFavoriteColor", MainWifiController.FreezeFavoriteColor);
            }
            else if (value == "23" || value == "24" || value == "25")
            {
                MainWifiController.FreezeFavoriteColor = 19; // We freeze the white favorite color
                DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"FreezeFavoriteColor", MainWifiController.FreezeFavoriteColor);
            }
            else if (value == "11" || value == "26")
            {
                MainWifiController.FreezeFavoriteColor = 11; // We freeze farm mode
                DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"FreezeFavoriteColor", MainWifiController.FreezeFavoriteColor);
            }
            else
            {
                MainWifiController.FreezeFavoriteColor = 0; // We don't freeze any special mode
                DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"FreezeFavoriteColor", MainWifiController.FreezeFavoriteColor);
            }

            DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"MainWifiController.FreezeFavoriteColor", MainWifiController.FreezeFavoriteColor);
            // If we send a remote control command, it should not change imagine the foggy sky in 10 screens
            if (value.Contains("[,"))
            {
                // Every "[," and every "]" is removed, e.g. "[,5]" becomes "5", so the value can
                // be inlined as a bare JSON value.
                value = value.Replace("[,", "");
                value = value.Replace("]", "");
            }

            // We need to send json here
            string data_g = $@"{{""{key}"":{value}}}";
            // The value is inserted unquoted, e.g. key "k" with value "5" gives {"k":5}; data_g is
            // built the same way as the plain TCP payload but is only logged.
            DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"key", key);
            DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"value", value);
            DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"data_g", data_g);

            //If a wifi device is connected then we send the question by wifi
            if (MainWifiController.TcpUdpController.ConnectedDevice.IsConnected && mode_wifi)
            {
                // TCP is used only when ConnectedDevice reports IsConnected and Wi-Fi mode is
                // selected; ConnectedDevice is read directly, so it has to be set before any
                // write.
                DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"Here is the code for the sending of data by Wifi");
                // If we have an old generation device like ixrinix wil or controlBrite wifi we have to change the format of the data sent
                string data;
                // For the two service identifiers listed, the value is converted with
                // Formula.DecToHexa before being inlined; every other identifier sends the value
                // unchanged.
                if (ConfigurationController.ZALLAZO_PRIVATE_SERVICE == "965d5ba9-e309-4de6-9ed6-2f10c79e6c9a" || ConfigurationController.ZALLAZO_PRIVATE_SERVICE == "00110e80-5731-11e5-889e-0002a5d5c51b")
                {
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"Here goes the code for Ixrinix WiL and ControlBrite Wi-Fi");
                    data = $@"{{""{key}"":{MainWifiController.Formula.DecToHexa(value)}}}";
                }
                else
                {
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"Here is the code for other applications");
                    data = $@"{{""{key}"":{value}}}";
                }
                DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"We send the message");
                // The one-key JSON string built above is the only payload sent, and this write is
                // awaited before the method returns.
                await MainWifiController.TcpUdpController.WriteTcpWifiDeviceZALLAZO(data);
            }
            else
            { 
                /* If it is BLE, the modBLE is selected and it is a hardware Meteor-Orpheo or the secret menu is 
                 * configured to authorize spamming even if wifi is deactivated we enter in the configuration*/
                if ((!mode_wifi && MainWifiController.BleController.ConnectedDevice != null) 
                    || (MainWifiController.popupSecretDebugMenu.debug_autorise_spam && !mode_wifi))
                {
                    // BLE is used when Wi-Fi mode is off and either a BLE device is connected or
                    // the debug menu's debug_autorise_spam flag is set.
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"Here goes the code for bluetooth");
                    // By bluetooth modality json is sent other than of that we have no problem
                    string data = $@"{{""{key}"":{MainWifiController.Formula.DecToHexa(value)}}}";
                    // The hex-formatted string is only logged; the raw key and value go to the BLE
                    // view model's WriteToDeviceZALLAZO, which is started without await.
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"data", data);
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"key", key);
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"value", value);
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"WriteToDeviceZALLAZO");
                    MainWifiController.MainPage.bindingContext?.DeviceBleListVM?.WriteToDeviceZALLAZO(key, value);
                }
                else
                {
                    // Neither transport qualifies: nothing is sent, the main page icons are
                    // disabled and the situation is only logged, with no message shown to the
                    // user.
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "ERROR", $"If neither Bluetooth nor wifi is configured");
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "ERROR", $"DisplayState", $"{MainWifiController.Translator["no_connected_device"]}");
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "ERROR", $"IconsDisabled");
                    MainWifiController.MainPage.IconsDisabled();
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"IconsDisabled");
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"mode_wifi", mode_wifi);
                    DebugController.PrintToConsole($"{GetType().Name}", $"{methode}", "INFOS", $"MainWifiController.BleController.ConnectedDevice", MainWifiController.BleController.ConnectedDevice);
                }
            } 
        }
    }
}
