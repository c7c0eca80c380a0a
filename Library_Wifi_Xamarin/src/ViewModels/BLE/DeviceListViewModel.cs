/*
 * Runs the BLE device workflow for the app. It scans for peripherals that advertise the configured
 * private service, connects automatically when exactly one answers, or lets the user pick one from
 * a list. It then subscribes to the GAP, device-info, private and MLDP services, and writes
 * key/value pairs to the device as a one-field JSON object over the MLDP characteristic. Adapter
 * and radio events, wired in the constructor, keep DiscoveredDevices, the status text and the
 * toolbar title current. Connection state lives in MainWifiController.BleController
 * (ConnectedDevice, can_write) and is shared with other code. The local flags steer
 * TryStartScanning between keeping a connection, showing the selection list, or offering a rescan
 * or demo mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.Geolocator;
using Library_Wifi_Xamarin.Controllers;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    /// <summary>
    /// The characteristic properties below are pass-through getters into ServiceListVM, so each one
    /// throws if its service view model or characteristic list is null when read.
    /// </summary>
    public class DeviceListViewModel : BaseViewModel
    {
        // Attributes
        #region Attributes

		bool _many_devices = false;
        string _toolbarTitle = "";
        /// <summary>
        /// Token for the scan in progress: created in ScanForDevices, then disposed and nulled by
        /// CleanupCancellationToken, either when the scan returns or when the adapter reports its
        /// timeout.
        /// </summary>
        CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Token for the "no device found" confirm dialog, so that a later TryStartScanning call
        /// can dismiss a dialog still open from an earlier one.
        /// </summary>
        CancellationTokenSource _cancellationTokenDemo;
        /// <summary>
        /// Token for the "no connected device" dialog, so that a later WriteToDeviceZALLAZO call
        /// can dismiss a dialog still open from an earlier write.
        /// </summary>
        CancellationTokenSource _cancellationTokenWrite;

		#endregion

		// Properties
		#region Properties

		public string ToolbarTitle
		{
			get { return _toolbarTitle; }
			set
			{
				// Notifies only on a real change, so the disconnect paths that set the same title
				// repeatedly cause no extra binding updates.
				if (value != _toolbarTitle)
				{
					_toolbarTitle = value;
					RaisePropertyChanged(() => ToolbarTitle);
				}
			}
		}

		/// <summary>
		/// Created once in the constructor and reused for every connection; LoadServices refills
		/// its Services for each newly connected device.
		/// </summary>
		public ServiceListViewModel ServiceListVM { get; private set; }

		#region List of Services

		#region ZALLAZO Private Service

		public ServiceDetailViewModel ServiceZALLAZO
        {
            get { return this.ServiceListVM.serviceZALLAZO; }
        }

		public Characteristic1ViewModel Characteristic1
        {
            get { return this.ServiceZALLAZO.characteristicListVM.Characteristic1; }
        }

        public Characteristic2ViewModel Characteristic2
        {
            get { return this.ServiceZALLAZO.characteristicListVM.Characteristic2; }
        }

        public Characteristic3ViewModel Characteristic3
        {
            get { return this.ServiceZALLAZO.characteristicListVM.Characteristic3; }
        }

        public Characteristic4ViewModel Characteristic4
        {
            get { return this.ServiceZALLAZO.characteristicListVM.Characteristic4; }
        }

		#endregion

		#region MLDP Private Service

		public ServiceDetailViewModel ServiceMLDP
        {
            get { return this.ServiceListVM.serviceMLDP; }
        }

        public CharacteristicDetailViewModel CharacteristicMLDP
        {
            get { return this.ServiceMLDP.characteristicListVM.CharacteristicMLDP; }
        }

		#endregion

		#region Device Info Service

		public ServiceDetailViewModel ServiceDeviceInfo
        {
            get { return this.ServiceListVM.serviceDeviceInfo; }
        }

		public CharacteristicFirmwareRevisionViewModel CharacteristicFirmwareRevision
        {
            get { return this.ServiceDeviceInfo.characteristicListVM.CharacteristicFirmwareRevision; }
        }

        public CharacteristicHardwareRevisionViewModel CharacteristicHardwareRevision
        {
            get { return this.ServiceDeviceInfo.characteristicListVM.CharacteristicHardwareRevision; }
        }

        public CharacteristicSoftwareRevisionViewModel CharacteristicSoftwareRevision
        {
            get { return this.ServiceDeviceInfo.characteristicListVM.CharacteristicSoftwareRevision; }
        }

        public CharacteristicModelNumberViewModel CharacteristicModelNumberString
        {
            get { return this.ServiceDeviceInfo.characteristicListVM.CharacteristicModelNumber; }
        }

		#endregion

		#region GAP Service

		public ServiceDetailViewModel serviceGAP
        {
            get { return this.ServiceListVM.serviceGAP; }
        }

		public CharacteristicDetailViewModel CharacteristicDeviceName
		{
			get { return this.serviceGAP.characteristicListVM.CharacteristicDeviceName; }
		}

		#endregion

		#endregion

		/// <summary>
		/// Filled by OnDeviceDiscovered while a scan runs and cleared at the start of each
		/// ScanForDevices; entries are unique by device Id.
		/// </summary>
		public ObservableCollection<DeviceBleDetailViewModel> DiscoveredDevices { get; set; } = new ObservableCollection<DeviceBleDetailViewModel>();

		#endregion

		// Constructor
		public DeviceListViewModel(ServiceDetailViewModel _serviceccei)
        {
			this.ServiceListVM = new ServiceListViewModel(_serviceccei);

			// Discovery fills DiscoveredDevices, the scan timeout releases the scan token, and
			// disconnect and connection-lost events refresh the list and the status display.
			MainWifiController.BleController.BluetoothLe.StateChanged += OnStateChanged;
			MainWifiController.BleController.Adapter.DeviceDiscovered += OnDeviceDiscovered;
			MainWifiController.BleController.Adapter.ScanTimeoutElapsed += Adapter_ScanTimeoutElapsed;
			MainWifiController.BleController.Adapter.DeviceDisconnected += OnDeviceDisconnected;
			MainWifiController.BleController.Adapter.DeviceConnectionLost += OnDeviceConnectionLost;
		}

		// Variables
		#region Variables

		public bool has_refresh { get; set; }

		/// <summary>
		/// Set when the user picks the demo option; cleared when a scan ends with a connection, a
		/// device list or a scan still running.
		/// </summary>
		public bool is_demo_mode { get; set; } = false;

		/// <summary>
		/// Becomes true when a device with the private service connects or when several devices are
		/// listed; TryStartScanning reads it to decide whether to offer the demo prompt.
		/// </summary>
		public bool zallazo_device_found { get; set; } = false;

		/// <summary>
		/// Drives the manual selection view: set when a scan finds two or more devices, cleared by
		/// a new scan or by a successful selection.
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

		#endregion

		// Bluetooth LE states
		#region Bluetooth LE states

		public bool IsStateOn
		{
			get
			{
				return MainWifiController.BleController.BluetoothLe.IsOn;
			}
		}

		public string StateText
		{
			get
			{
				return GetStateText();
			}
		}

		/// <summary>
		/// Maps the plugin's BluetoothState to a translated label; any value outside the listed
		/// cases gets the same text as Unknown.
		/// </summary>
		string GetStateText()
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
		/// All three properties read live adapter state rather than stored fields, so each one is
		/// re-raised to make its binding query it again.
		/// </summary>
		void OnStateChanged(object sender, Plugin.BLE.Abstractions.EventArgs.BluetoothStateChangedArgs e)
		{
			RaisePropertyChanged(() => IsStateOn);
			RaisePropertyChanged(() => StateText);
			RaisePropertyChanged(() => IsScanning);
		}

		#endregion

		// Search for BLE device(s)
		#region Search for BLE device(s)

		bool IsScanning
		{
			get
			{
				return MainWifiController.BleController.Adapter.IsScanning;
			}
		}

		/// <summary>
		/// Fires when the 5000 ms ScanTimeout set in ScanForDevices passes; only the token is
		/// released here, because the post-scan logic runs where StartScanningForDevicesAsync
		/// returns.
		/// </summary>
		void Adapter_ScanTimeoutElapsed(object sender, EventArgs e)
		{
			// scan timed out, finish scanning
			CleanupCancellationToken();
		}

		/// <summary>
		/// Full rescan: resets the flags, disconnects everything, scans, and then keeps the
		/// connection, leaves the list open for selection, or asks the user to rescan or switch to
		/// demo mode. Exceptions are reported to App Center, and none are rethrown.
		/// </summary>
		public async Task TryStartScanning()
		{
            const string methodName = nameof(TryStartScanning);

			DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "TryStartScanning");

			try
			{
				MainWifiController.UserDialogs.HideLoading();

				// Without location permission the whole scan is skipped and no message is shown.
				if (MainWifiController.BleController.isPermissionsLocation)
				{
					// The flags are reset before scanning, so results from an earlier connection
					// can neither suppress the demo prompt nor leave writes enabled.
					zallazo_device_found = false;
					MainWifiController.BleController.can_write = false;
					has_refresh = true;
					many_devices = false;

					// A confirm dialog left open by a previous call is dismissed through its token
					// before the new scan starts.
					if (_cancellationTokenDemo != null)
					{
						_cancellationTokenDemo.Cancel();
					}

					ToolbarTitle = MainWifiController.Translator["scanning"] + "...";

					MainWifiController.UserDialogs.ShowLoading(MainWifiController.Translator["scanning"] + "...");
					// The scan always starts from no connection; the code waits 100 ms after
					// disconnecting before checking IsScanning.
					await DisconnectAllDevices();
					await Task.Delay(100);

					// A scan already running is not restarted; the check below then sees
					// IsScanning true and skips the demo prompt.
					if (!IsScanning)
					{
						await ScanForDevices();
					}

					MainWifiController.UserDialogs.HideLoading();

					// The demo/rescan prompt appears only when the scan ended with no connected
					// device, no matching device found and no scan still running; a list of
					// several devices sets zallazo_device_found and so skips this prompt.
					if (MainWifiController.BleController.ConnectedDevice == null && !zallazo_device_found && !IsScanning)
					{
						_cancellationTokenDemo = new CancellationTokenSource();

						// ConfirmAsync returns true for the rescan button and false for the demo
						// button; the token lets a later call close the dialog.
						if (await MainWifiController.UserDialogs.ConfirmAsync(MainWifiController.Translator["no_device_found"], null, MainWifiController.Translator["search_for_device_again"], MainWifiController.Translator["use_demo_mode"], _cancellationTokenDemo.Token))
						{
							ToolbarTitle = MainWifiController.Translator["disconnected"];
							MainWifiController.MainPage.IconsDisabled();
							DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "IconsDisabled");
							// Each rescan choice nests another complete TryStartScanning call
							// inside this one, so repeated choices deepen the call chain.
							await TryStartScanning();
						}
						else
						{
							// Demo mode: each characteristic view model loads its DemoMode data,
							// then after 500 ms writes are enabled and the private service view is
							// refreshed without any device.
							is_demo_mode = true;
							Characteristic1.DemoMode();
							Characteristic2.DemoMode();
							Characteristic3.DemoMode();
							Characteristic4.DemoMode();
							CharacteristicFirmwareRevision.DemoMode();
							CharacteristicSoftwareRevision.DemoMode();
							CharacteristicHardwareRevision.DemoMode();
							CharacteristicModelNumberString.DemoMode();
							await Task.Delay(500);

							MainWifiController.BleController.can_write = true;
							ToolbarTitle = MainWifiController.Translator["demo_mode"];
							DebugController.PrintToConsole(GetType().Name, methodName, "INFO", "ServiceZALLAZO.Update() 8");
							ServiceZALLAZO.Update();
						}
						// The null check covers a nested TryStartScanning that has already
						// disposed and cleared this token.
						if (_cancellationTokenDemo != null)
						{
							_cancellationTokenDemo.Dispose();
							_cancellationTokenDemo = null;
						}
					}
					else
					{
						// A connection, a device list or a running scan leaves demo mode off, and
						// the private service view is refreshed from the real state.
						is_demo_mode = false;
						DebugController.PrintToConsole(GetType().Name, methodName, "INFO", "ServiceZALLAZO.Update() 7");
						ServiceZALLAZO.Update();
					}
				}
			}
			catch (Exception ex)
			{
				AppCenterController.SendInformationToAppCenterAsync(ex);
				// Cancellations, recognised by this exact message text, are still reported but are
				// not toasted to the user.
				if (ex.Message != "A task was canceled.")
				{
					MainWifiController.UserDialogs.Toast("TryStartScanning error : " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Scans for devices that advertise the private service, then acts on how many were found.
		/// Errors are toasted and not rethrown, so TryStartScanning carries on as if nothing was
		/// found.
		/// </summary>
		async Task ScanForDevices()
		{
            const string methodName = nameof(ScanForDevices);

            try
            {
				// Clearing first makes the Count checks below reflect only this scan's results.
				DiscoveredDevices.Clear();
				_cancellationTokenSource = new CancellationTokenSource();
				// ScanTimeout is in milliseconds, so the scan stops after 5 seconds unless its
				// token is cancelled first.
				MainWifiController.BleController.Adapter.ScanTimeout = 5000;

				Guid[] serviceUuids;
				if (ConfigurationController.ZALLAZO_PRIVATE_SERVICE == "e5b2805f-0127-4c84-aac3-10758a184aff")
					serviceUuids = new Guid[2] { new Guid(ConfigurationController.ZALLAZO_PRIVATE_SERVICE), new Guid(ConfigurationController.ZALLAZO_PRIVATE_SERVICE) };
				else
					serviceUuids = new Guid[1] { new Guid(ConfigurationController.ZALLAZO_PRIVATE_SERVICE) };

				// Awaited until the scan ends by timeout or cancellation, with no device filter
				// and no duplicate reports; meanwhile OnDeviceDiscovered fills DiscoveredDevices.
				await MainWifiController.BleController.Adapter.StartScanningForDevicesAsync(serviceUuids, null, false, _cancellationTokenSource.Token);

				MainWifiController.UserDialogs.HideLoading();

				// Exactly one device is connected automatically; two or more switch the view to
				// manual selection; zero falls through and leaves zallazo_device_found false so
				// TryStartScanning offers the demo prompt.
				if (DiscoveredDevices.Count == 1)
                {
					// Get Primary Device informations like ID, NAME
					var primary_device = DiscoveredDevices[0];

					// Then connection to Primary Device created
					if (!await ConnectDeviceAsync(new DeviceBleDetailViewModel(primary_device.Device)))
					{
						// Disconnect to Primary Device
						await DisconnectDevice(primary_device.Device);
						// After a failed connection the device and any other adapter connection
						// are dropped, so the following prompt starts from no connection.
						await DisconnectAllDevices();
						zallazo_device_found = false;
					}
					else
					{
						zallazo_device_found = true;
					}
					primary_device = null;
				}
				else if (DiscoveredDevices.Count > 1)
				{
					// With several candidates none is connected; the title asks the user to
					// choose, and HandleSelectedDevice completes the connection.
					ToolbarTitle = MainWifiController.Translator["select_device"];
					many_devices = true;
					zallazo_device_found = true;
				}

				// The null-conditional only skips the refresh when ServiceListVM returns no
				// private service view.
				await Task.Delay(500);
				DebugController.PrintToConsole(GetType().Name, methodName, "INFO", "ServiceZALLAZO.Update() 6");
				ServiceZALLAZO?.Update();
				// The scan is over by this point, so the token is released here as well as on
				// timeout; a second cleanup call finds the field null and does nothing.
				CleanupCancellationToken();
			}
            catch (Exception ex)
			{
				AppCenterController.SendInformationToAppCenterAsync(ex);
                MainWifiController.UserDialogs.Toast(MainWifiController.Translator["scan_error"] + " (" + ex.Message + ")");
			}
		}

		#endregion

		// Find Devices
		#region Find Devices

		void OnDeviceDiscovered(object sender, DeviceEventArgs args)
		{
                // Caught here because this runs as an adapter event handler, where an escaping
                // exception would reach no awaiting caller.
                try
                {
                    AddOrUpdateDevice(args.Device);
                }
                catch (Exception ex)
                {
                    AppCenterController.SendInformationToAppCenterAsync(ex);
                    Mvx.Trace(ex.Message, "Device discovered error");
                }
        }

		void AddOrUpdateDevice(IDevice device)
		{
			// Runs on the UI thread because DiscoveredDevices is bound to the view; a device
			// already listed with the same Id is updated in place rather than added twice.
			InvokeOnMainThread(() =>
			{
				var vm_device = DiscoveredDevices.FirstOrDefault(d => d.Device.Id == device.Id);
                if (vm_device != null)
                    vm_device.Update();
                else
					DiscoveredDevices.Add(new DeviceBleDetailViewModel(device));
			});
		}

		/// <summary>
		/// Every listed device is already present, so each pass through AddOrUpdateDevice just
		/// calls Update on it on the UI thread.
		/// </summary>
		void RefreshAllDevices()
		{
			foreach (var vm_device in DiscoveredDevices)
			{
				AddOrUpdateDevice(vm_device.Device);
			}
		}

		/// <summary>
		/// Handles a tap on a list entry; a successful connection clears many_devices, so the view
		/// leaves the selection list.
		/// </summary>
		public async Task HandleSelectedDevice(DeviceBleDetailViewModel selectedDevice)
		{
			try
			{
				MainWifiController.UserDialogs.ShowLoading(MainWifiController.Translator["connecting"] + "...");

				if (await ConnectDeviceAsync(selectedDevice))
				{
					many_devices = false;
				}
				else
				{
					// A failed selection clears zallazo_device_found but keeps many_devices set,
					// so the list stays open for another choice.
					zallazo_device_found = false;
				}
				MainWifiController.UserDialogs.HideLoading();
			}
			catch (Exception ex)
			{
				AppCenterController.SendInformationToAppCenterAsync(ex);
				Mvx.Trace(ex.Message, "Selection device error");
			}
		}

		#endregion

		// Connect Device
		#region Connect Device

		public async Task<bool> ConnectDeviceAsync(DeviceBleDetailViewModel device)
		{
			// don't want to listen for devices anymore
			await MainWifiController.BleController.Adapter.StopScanningForDevicesAsync();
			// Scanning stops and every connection is dropped first, so this path connects at most
			// one device at a time; it then waits 200 ms before connecting.
			await DisconnectAllDevices();
			await Task.Delay(200);

			try
			{
				bool result = false;

				if (device != null)
				{
					// The plugin throws when the connection fails, and the catch below turns that
					// into false.
					await MainWifiController.BleController.Adapter.ConnectToDeviceAsync(device.Device);

					// Result is true only when the device exposes the private service and passes
					// the hardware check in ConnectToServicesAndSubscribeToCharacteristics.
					result = await ConnectToServicesAndSubscribeToCharacteristics(device);

					MainWifiController.BleController.ConnectedDevice = device;
					if (MainWifiController.BleController.ConnectedDevice != null)
					{
						MainWifiController.BleController.ConnectedDevice.Update();
					}
				}

				// A null device yields false without connecting, after the scan stop and the
				// disconnects above have already run.
				return result;
			}
			catch (Exception ex)
			{
				AppCenterController.SendInformationToAppCenterAsync(ex);
				return false;
			}
		}

		/// <summary>
		/// Loads the device's services and subscribes to characteristics only if the configured
		/// private service is among them. Returns false for a null device, no private service, an
		/// XC build whose device fails the check, or any exception.
		/// </summary>
		public async Task<bool> ConnectToServicesAndSubscribeToCharacteristics(DeviceBleDetailViewModel device)
		{
			try
			{
				if (device == null)
				{
					return false;
				}

				await ServiceListVM.LoadServices(device.Device);
				var itemServices = new List<IService>();
				var guidList = new List<Guid>();
				foreach (var service in ServiceListVM.Services)
				{
					itemServices.Add(service);

					guidList.Add(service.Id);
				}

				// The private service gates the whole step: without it nothing is subscribed and
				// false is returned.
				if (guidList.Contains(new Guid(ConfigurationController.ZALLAZO_PRIVATE_SERVICE)))
				{
					MainWifiController.MainPage.DisplayState(MainWifiController.Translator["connecting"] + ": " + device.Name + " (" + device.Id + ")...");
					zallazo_device_found = true;

					// Each service matches by lower-cased string comparison of its Guid against
					// the configured ids; the matching view model stores the IService before
					// subscribing, and services that match no id are ignored.
					foreach (var service in itemServices)
					{
						if (service.Id.ToString().ToLower() == ConfigurationController.GAP_SERVICE.ToLower())
						{
							// GAP Service !
							this.ServiceListVM.serviceGAP.Service = service;
							await this.ServiceListVM.serviceGAP.SubscribeCharacteristicsDeviceName(service);
						}
						else if (service.Id.ToString().ToLower() == ConfigurationController.DEVICE_INFO_SERVICE.ToLower())
						{
							// Get Info Service !
							this.ServiceListVM.serviceDeviceInfo.Service = service;
							await ServiceListVM.serviceDeviceInfo.SubscribeCharacteristicsDeviceInfo(service);
						}
						else if (service.Id.ToString().ToLower() == ConfigurationController.ZALLAZO_PRIVATE_SERVICE.ToLower())
						{
							// ZALLAZO Private Service !
							this.ServiceListVM.serviceZALLAZO.Service = service;
							await this.ServiceListVM.serviceZALLAZO.SubscribeCharacteristicsZALLAZO(service);
						}
						else if (service.Id.ToString().ToLower() == ConfigurationController.MLDP_PRIVATE_SERVICE.ToLower())
						{
							// MLDP Private Service !
							this.ServiceListVM.serviceMLDP.Service = service;
							await this.ServiceListVM.serviceMLDP.SubscribeCharacteristicsMLDP(service);
						}
					}
					itemServices = null;

					// On XC hardware, Characteristic1 must have is_XC_ZALLAZO set after
					// subscribing; otherwise everything is disconnected and the device is
					// rejected. If accepted, the title uses the advertised name, or the GAP device
					// name decoded from hex when that name is null or empty.
					if (ConfigurationController.Hardware == Hardwares.XC && !(Characteristic1.is_XC_ZALLAZO))
					{
						// Not Compatible ZALLAZO
						await DisconnectAllDevices();

						return false;
					}
					else
					{
						// Compatible ZALLAZO
						ToolbarTitle = device.Name != null && device.Name != "" ? device.Name : CharacteristicDeviceName.CharacteristicValueHexToAscii;
						
						MainWifiController.MainPage.DisplayState(MainWifiController.Translator["device_connected"] + ": " + device.Name + " (" + device.Id + ") !");
						
						// can_write is raised here for a real device; WriteToDeviceZALLAZO refuses
						// to write until it is set.
						MainWifiController.BleController.can_write = true;
						
						return true;
					}
                }
                else
                {
                    return false;
                }
			}
			catch (Exception ex)
			{
				AppCenterController.SendInformationToAppCenterAsync(ex);
				Mvx.Trace(ex.Message, "Connect to services error");
				return false;
			}
		}

		#endregion

		// Disconnect Devices
		#region Disconnect Devices

		public MvxCommand DisconnectCommand
		{
			get
			{
				// Each read of the property builds a new command; running it disconnects the
				// shared connected device and every adapter connection.
				return new MvxCommand(async () =>
				{
					await DisconnectAllDevices();
				});
			}
		}

		/// <summary>
		/// Handles an unexpected link loss: refreshes the device's list entry, clears the shared
		/// ConnectedDevice and alerts the user with the device name.
		/// </summary>
		void OnDeviceConnectionLost(object sender, DeviceErrorEventArgs e)
		{
			try
			{
				// Refresh Device in List Of Device(s)
				DiscoveredDevices.FirstOrDefault(d => d.Id == e.Device.Id)?.Update();

				// Update Connected Device
				if (MainWifiController.BleController.ConnectedDevice != null)
				{
					MainWifiController.BleController.ConnectedDevice.Update();
				}
				MainWifiController.BleController.ConnectedDevice = null;

				MainWifiController.UserDialogs.HideLoading();
				MainWifiController.UserDialogs.Alert(MainWifiController.Translator["connection_lost"] + " " + e.Device.Name, MainWifiController.Translator["connection_lost"]);
				ToolbarTitle = MainWifiController.Translator["connection_lost"];
			}
			catch (Exception ex)
			{
				AppCenterController.SendInformationToAppCenterAsync(ex);
				Mvx.Trace(ex.Message, "Connection lost error");
			}
		}

		/// <summary>
		/// A second call finds the field null and does nothing, so both the timeout handler and
		/// ScanForDevices can call it.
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
		/// Resets the UI to disconnected, then disconnects the shared ConnectedDevice and each
		/// device the adapter still lists as connected. A device in both is disconnected twice, and
		/// failures are caught per device inside DisconnectDevice, so one failure does not stop the
		/// rest.
		/// </summary>
		public async Task DisconnectAllDevices()
		{
			const string methodName = nameof(DisconnectAllDevices);

			ToolbarTitle = MainWifiController.Translator["disconnected"];
			MainWifiController.MainPage.IconsDisabled();
			DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "IconsDisabled");
			if (MainWifiController.BleController.ConnectedDevice != null)
			{
				await DisconnectDevice(MainWifiController.BleController.ConnectedDevice.Device);
			}

			foreach (var device in MainWifiController.BleController.Adapter.ConnectedDevices)
			{
				await DisconnectDevice(device);
			}
		}

		/// <summary>
		/// After the disconnect call returns, this clears the shared ConnectedDevice whichever
		/// device was passed in.
		/// </summary>
		async Task DisconnectDevice(IDevice device)
		{
			const string methodName = nameof(DisconnectDevice);

			try
			{

				// Attempt to close the device
				await MainWifiController.BleController.Adapter.DisconnectDeviceAsync(device);

				if (MainWifiController.BleController.ConnectedDevice != null)
				{
					MainWifiController.BleController.ConnectedDevice.Update();
				}
				MainWifiController.BleController.ConnectedDevice = null;
				ToolbarTitle = MainWifiController.Translator["disconnected"];
				MainWifiController.MainPage.IconsDisabled();
				DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "IconsDisabled");
			}
			catch (Exception ex)
			{
				AppCenterController.SendInformationToAppCenterAsync(ex);
				Mvx.Trace(ex.Message, "Disconnect error");
			}
		}

		/// <summary>
		/// Raised by the adapter for every disconnect, including those this class requests; it
		/// refreshes all listed entries and the status text.
		/// </summary>
		void OnDeviceDisconnected(object sender, DeviceEventArgs e)
		{
			string methodName = nameof(OnDeviceDisconnected);

			try
			{
				// Refresh Device in List Of Device(s)
				RefreshAllDevices();

				// Invisible Icons Bar
				MainWifiController.MainPage.DisplayState(MainWifiController.Translator["disconnected"] + " " + e.Device.Name);
				MainWifiController.MainPage.IconsDisabled();
				DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "IconsDisabled");
			}
			catch (Exception ex)
			{
				AppCenterController.SendInformationToAppCenterAsync(ex);
				Mvx.Trace(ex.Message, "Device disconnected error");
			}
		}

		#endregion

		#region Write to lamp

		#region ZALLAZO Private Service

		/// <summary>
		/// Sends one pair as the UTF-8 JSON object {"key":value}. The key is quoted but the value
		/// is inserted raw, so for valid JSON a string value must carry its own quotes. Example:
		/// key brightness and value 50 send {"brightness":50}.
		/// </summary>
		public async Task WriteToDeviceZALLAZO(string key, string value)
		{   
			const string methodName = nameof(WriteToDeviceZALLAZO);

            try
            {
                // A newer write dismisses any "no connected device" dialog still open from an
                // earlier call.
                if (_cancellationTokenWrite != null)
                {
                    _cancellationTokenWrite.Cancel();
                }

                // In the process of writing characteristics, we absolutely cannot refresh
                if (has_refresh && !IsScanning && MainWifiController.BleController.BluetoothLe.State == Plugin.BLE.Abstractions.Contracts.BluetoothState.On)
                {
                    // Past the radio check, can_write must be set and no update may be in
                    // progress; if any check fails, the call returns without a message.
                    if (MainWifiController.BleController.can_write && !MainWifiController.BleController.is_updating)
                    {
                        if (MainWifiController.BleController.ConnectedDevice != null)
                        {
                            // Show writing indicator
                            MainWifiController.UserDialogs.ShowLoading(MainWifiController.Translator["writing"] + "...");

                            // Write Device Information with Json Format
                            if (ServiceListVM?.serviceMLDP?.characteristicListVM?.CharacteristicMLDP?.Characteristic != null)
                            {
                                char debut = '\"';
                                char fin = '\"';

                                var json_writer = debut + key + fin + ":" + value;
                                // Written only when the MLDP characteristic has been loaded;
                                // otherwise the loading indicator is still shown for the wait
                                // below.
                                await ServiceListVM?.serviceMLDP?.characteristicListVM?.CharacteristicMLDP?.Characteristic.WriteAsync(Encoding.UTF8.GetBytes("{" + json_writer + "}"));
                            }

                            // The writing indicator stays on screen for a fixed 1000 ms after the
                            // write.
                            await Task.Delay(1000);

                            // Hide writing indicator
                            MainWifiController.UserDialogs.HideLoading();
                        }
                        else
                        {
                            // With no connected device the user is offered a rescan; a later write
                            // can close this dialog through its token.
                            _cancellationTokenWrite = new CancellationTokenSource();

                            if (await MainWifiController.UserDialogs.ConfirmAsync(MainWifiController.Translator["no_connected_device"], MainWifiController.Translator["writing_error"], MainWifiController.Translator["search_for_device_again"], null, _cancellationTokenWrite.Token))
                            {
                                ToolbarTitle = MainWifiController.Translator["disconnected"];
                                MainWifiController.MainPage.IconsDisabled();
                                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "IconsDisabled");
                                await TryStartScanning();
                            }
                        }
                    }
                }

                // The write token is released after either branch; if the user chose a rescan,
                // this happens only once that nested scan completes.
                if (_cancellationTokenWrite != null)
                {
                    _cancellationTokenWrite.Dispose();
                    _cancellationTokenWrite = null;
                }
            }
            catch (Exception ex)
            {
                // An exception skips the HideLoading after the write, so the indicator is hidden
                // here instead.
                AppCenterController.SendInformationToAppCenterAsync(ex);
                Mvx.Trace(ex.Message, "WriteToDeviceZALLAZO error");
                MainWifiController.UserDialogs.HideLoading();
            }            
        }

		#endregion

		#endregion
	}
}
