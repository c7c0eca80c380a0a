/*
 * Wraps a platform TCP/UDP service and turns its results into UI updates on the shared
 * MainWifiController. The service is resolved through the Xamarin.Forms DependencyService on iOS
 * and Android. Scan and reset requests go out as one-letter UDP broadcasts ("D", "C", "E"), while
 * connecting, writing and disconnecting use TCP. Several methods act on
 * MainWifiController.TcpUdpController rather than on this instance, so WaitingForReturn and
 * ConnectedDevice are in effect shared through that static reference. Exceptions are sent to
 * AppCenterController, and in several paths they are also shown to the user as an error for 2000
 * ms.
 */
using Xamarin.Forms;
using Library_Wifi_Xamarin.DependencyServices;
using Library_Wifi_Xamarin.Controllers;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Library_Wifi_Xamarin.ViewModels.Wifi;

namespace Library_Wifi_Xamarin.Controller
{
    public class TcpUdpController : ContentPage
    {
        public bool device_found { get; set; } = false;
        public DeviceWifiDetailViewModel ConnectedDevice { get; set; }
        public ObservableCollection<DeviceWifiDetailViewModel> DiscoveredWifiDevices { get; set; } = new ObservableCollection<DeviceWifiDetailViewModel>(); 

        /// <summary>
        /// Resolved in the constructor only on iOS and Android; on any other platform it stays
        /// null.
        /// </summary>
        public ITcpUdp iTcpUdp;

        /// <summary>
        /// Set true when a "D" broadcast is sent; the only places that set it back to false are the
        /// catch blocks of the UDP senders.
        /// </summary>
        public bool IsScanning = false;
        /// <summary>
        /// Raised by WriteTcpWifiDeviceZALLAZO for the 3 s after each write and polled by
        /// ResetIfStuck, both through MainWifiController.TcpUdpController.
        /// </summary>
        public bool WaitingForReturn = false;
        public TcpUdpController()
        {
            try
            {
                string method = "TcpUdpController";

                // Placeholder built with all-null arguments, so ConnectTcpDeviceZALLAZO can set
                // IsConnected on it before any device has been connected.
                ConnectedDevice = new DeviceWifiDetailViewModel(null, null, null);

                // Both platform branches resolve the same service and differ only in their log
                // line. A null result is logged, not thrown.
                if (Device.RuntimePlatform == "iOS")
                {
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "IOS FOUND");

                    iTcpUdp = DependencyService.Get<ITcpUdp>();
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "iTcpUdp = " + iTcpUdp);

                    if (iTcpUdp == null)
                    {
                        DebugController.PrintToConsole("TcpUdpController.cs", method, "ERROR", "iTcpUdp == null");
                    }
                }
                else if (Device.RuntimePlatform == "Android")
                {
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "ANDROID FOUND");

                    iTcpUdp = DependencyService.Get<ITcpUdp>();
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "iTcpUdp = " + iTcpUdp);

                    if (iTcpUdp == null)
                    {
                        DebugController.PrintToConsole("TcpUdpController.cs", method, "ERROR", "iTcpUdp == null");
                    }

                }
                    
            }
            catch (System.Exception ex)
            {
                // Constructor failures are only reported, so the controller is still created,
                // possibly with iTcpUdp unset.
                AppCenterController.SendInformationToAppCenterAsync(ex);
            }
        }

        /// <summary>
        /// Starts a discovery scan by marking IsScanning and broadcasting "D" over UDP; no reply is
        /// read here.
        /// </summary>
        public void GetUdpWifiDeviceZALLAZO()
        {
            string method = "GetUdpWifiDeviceZALLAZO";

            try
            {
                IsScanning = true;
                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "IsScanning = " + IsScanning);
                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "SendBroadcastUDP D");
                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "iTcpUdp = " + iTcpUdp);

                iTcpUdp.SendBroadcastUDP("D");
            }
            catch (System.Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);
                MainWifiController.UserDialogs.ShowError(ex.Message, 2000);
                DebugController.PrintToConsole("TcpUdpController.cs", method, "EXCEP", "ShowError -> " + ex.Message);
                // A failed send clears IsScanning straight away.
                IsScanning = false;
                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "IsScanning", IsScanning);

            }
        }

        /// <summary>
        /// Has no try/catch, so any exception from the platform service, including a null iTcpUdp,
        /// reaches the caller.
        /// </summary>
        public void StopListenUDP()
        {
            iTcpUdp.StopListenUDP();
        }

        public void StartListenUDP()
        {

            iTcpUdp.StartListenUDP();
        }

        /// <summary>
        /// Broadcasts "C" and, if the send fails, clears IsScanning the same way the scan path
        /// does.
        /// </summary>
        public void SendUDPForBLEReset()
        {
            string method = "SendUDPForBLEReset";

            try
            {
                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "iTcpUdp.SendBroadcastUDP(C);");
                iTcpUdp.SendBroadcastUDP("C");
            }
            catch (System.Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);

                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "ShowError = " + ex.Message);
                MainWifiController.UserDialogs.ShowError(ex.Message, 2000);
                IsScanning = false;

                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "IsScanning", IsScanning);

            }            
        }

        /// <summary>
        /// Broadcasts "E"; called from ResetBecauseStuck and from the write-timeout handler.
        /// </summary>
        public void SendUDPForWifiReset()
        {
            string method = "SendUDPForWifiReset";

            try
            {
                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "iTcpUdp.SendBroadcastUDP(C);");
                iTcpUdp.SendBroadcastUDP("E");
            }
            catch (System.Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);

                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "ShowError = " + ex.Message);
                MainWifiController.UserDialogs.ShowError(ex.Message, 2000);
                IsScanning = false;

                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "IsScanning", IsScanning);

            }
        }
        /// <summary>
        /// On success it marks ConnectedDevice connected, not the device argument, then stops the
        /// loading indicator, shows the translated connected state, enables the icons, switches the
        /// power icon on and pops a page. On failure only ConnectedDevice.IsConnected is cleared.
        /// </summary>
        public async Task ConnectTcpDeviceZALLAZO(DeviceWifiDetailViewModel device)
        {
            string method = "ConnectTcpDeviceZALLAZO";

            try
            {
                if (await iTcpUdp.ConnectTCP(device))
                {
                    ConnectedDevice.IsConnected = true;
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "IsConnectedToADevice = " + ConnectedDevice.IsConnected);
                    LoadingController.StopLoading(true);
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "stopLoading");

                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "displayState = " + MainWifiController.Translator["connected"] + " Wifi");
                    MainWifiController.MainPage.DisplayState(MainWifiController.Translator["connected"] + " Wifi");

                    MainWifiController.IconsEnabled();
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "IconsEnabled");
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.PowerLightIcon = "ic_power_switch_on";
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "ic_power_switch_on");

                    // Pops one page from the application's main navigation stack.
                    await Application.Current.MainPage.Navigation.PopAsync();
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "Return to main page");
                }
                else
                {
                    ConnectedDevice.IsConnected = false;
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "not connected");
                }
            }
            catch (System.Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);
                // Exceptions whose message contains "Object reference", such as a
                // NullReferenceException, are reported to AppCenter but not shown to the user.
                if (!ex.Message.Contains("Object reference"))
                {

                    MainWifiController.UserDialogs.ShowError(ex.Message, 2000);
                }
            }
        }

        /// <summary>
        /// Clears the global MainWifiController.IsConnectedToADevice flag and leaves
        /// ConnectedDevice.IsConnected as is. An exception from DisconnectTCP propagates and skips
        /// the flag change.
        /// </summary>
        public async Task DisconnectTcpDeviceZALLAZO()
        {
            await iTcpUdp.DisconnectTCP();
            MainWifiController.IsConnectedToADevice = false;
        }

        /// <summary>
        /// Fire-and-forget watchdog (async void) that polls WaitingForReturn once a second. If the
        /// flag is still true after 30 polls (about 30 s), it calls ResetBecauseStuck and stops.
        /// After a normal write the flag drops at 3 s, so the loop ends on about its third or
        /// fourth check.
        /// </summary>
        private async void ResetIfStuck()
        {
            string method = "ResetIfStuck";
            int stuck_counter = 0;
            while (MainWifiController.TcpUdpController.WaitingForReturn)
            {
                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFO", "compteur = " + stuck_counter);
                await Task.Delay(1000);
                stuck_counter++;
                if (stuck_counter == 30)
                {
                    ResetBecauseStuck();
                    break;
                }
            }
        }

        /// <summary>
        /// Puts the app in the disconnected state: it broadcasts "E", shows the
        /// sudden-disconnection alert and the no-device state, disables the icons and turns the
        /// power icon off. It does not clear WaitingForReturn or any connection flag.
        /// </summary>
        private void ResetBecauseStuck()
        {
            string method = "ResetBecauseStuck";
            MainWifiController.TcpUdpController.SendUDPForWifiReset();
            MainWifiController.UserDialogs.Alert(MainWifiController.Translator["sudden_disconnection"], null, null);

            DebugController.PrintToConsole("MainWifiController.cs", method, "INFO", "DisplayState" + MainWifiController.Translator["no_connected_device"]);
            MainWifiController.MainPage.DisplayState(MainWifiController.Translator["no_connected_device"]);

            MainWifiController.MainPage.IconsDisabled();
            DebugController.PrintToConsole(this.GetType().Name, method, "INFOS", "IconsDisabled");
            MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.PowerLightIcon = "ic_power_switch_off";
            DebugController.PrintToConsole("MainWifiController.cs", method, "INFO", "SendUDPForWifiReset ! ");

        }
        /// <summary>
        /// Sends msg over TCP, then holds WaitingForReturn true for a fixed 3 s while ResetIfStuck
        /// watches it; no reply is read here. The method returns only after that delay, once the
        /// loading indicator is stopped and the flag is cleared.
        /// </summary>
        public async Task WriteTcpWifiDeviceZALLAZO(string msg)
        {
            string method = "WriteTcpWifiDeviceZALLAZO";
            DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "BEGIN");

            try
            {
                iTcpUdp.WriteTCP(msg);
                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "msg = " + msg);
                MainWifiController.TcpUdpController.WaitingForReturn = true;

                // Not awaited, so the watchdog runs alongside the 3 s delay below.
                ResetIfStuck();

                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "msg = " + msg);
                await Task.Delay(3000);
                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "await Task.Delay(3000);");

                LoadingController.StopLoading(true);
                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "LoadingController.StopLoading();");
                MainWifiController.TcpUdpController.WaitingForReturn = false;

                DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "WaitingForReturn = false");

                MainWifiController.FreezeFavoriteColor = 987;
            }
            catch (System.Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);

                DebugController.PrintToConsole("TcpUdpController.cs", method, "CATCH", "exception" + ex);


                // A write timeout tears the connection down: icons off, power icon off, all Wi-Fi
                // devices disconnected, then the reset path.
                if (ex.Message.Contains("Unable to write data to the transport connection: Connection timed out"))
                {
                    MainWifiController.MainPage.IconsDisabled();
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "IconsDisabled");
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.PowerLightIcon = "ic_power_switch_off";
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "PowerLightIcon ic_power_switch_off");
                    await MainWifiController.WifiController.DeviceWifiListVM.DisconnectAllWifiDevices();

                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "DisconnectAllWifiDevices");

                    ResetBecauseStuck();
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "ResetBecauseStuck");
                    MainWifiController.TcpUdpController.SendUDPForWifiReset();
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFOS", "SendUDPForWifiReset");

                }

                // This check is separate from the timeout check, so a message that matches the
                // timeout text but not this one also runs the else branch below. A shut-down
                // socket instead triggers a reconnect to ConnectedDevice.
                if (ex.Message.Contains("Unable to write data to the transport connection: The socket has been shut down."))
                {
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "CATCH", "Try to reconnect to " + MainWifiController.TcpUdpController.ConnectedDevice);

                    await MainWifiController.TcpUdpController.ConnectTcpDeviceZALLAZO(MainWifiController.TcpUdpController.ConnectedDevice);
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "CATCH", "Reconnect done");

                }
                else
                {
                    // Any other failure stops the loading indicator and leaves the app showing no
                    // connected device, with icons disabled.
                    LoadingController.StopLoading(true);
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFO", "stopLoading");
                    MainWifiController.MainPage.DisplayState(MainWifiController.Translator["no_connected_device"]);
                    DebugController.PrintToConsole("TcpUdpController.cs", method, "INFO", "DisplayState" + MainWifiController.Translator["try_again"]);
                    MainWifiController.MainPage.IconsDisabled();
                    DebugController.PrintToConsole(this.GetType().Name, method, "INFOS", "IconsDisabled");
                }

            }

        }      

        /// <summary>
        /// Returns the SSID from the platform service, or an empty string if that call throws,
        /// which includes the case where iTcpUdp is null.
        /// </summary>
        public string GetCurrentWifiSsid()
        {
            string method = "GetCurrentWifiSsid";

            try
            {
                return iTcpUdp.GetCurrentWifiSsid();
            }
            catch (System.Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);
                DebugController.PrintToConsole("TcpUdpController.cs", method, "CATCH", "ex = " + ex.Message);
                return "";
            }
        }


    }
}
