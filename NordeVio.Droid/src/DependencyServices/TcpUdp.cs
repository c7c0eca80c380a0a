/*
 * Implements the Android side of ITcpUdp: it finds devices by UDP broadcast on port 30303, keeps a
 * single TCP connection on port 30302, joins a Wi-Fi network and reads the current SSID. The
 * constructor starts an asynchronous UDP receive that re-arms itself after each datagram. A reply
 * of the form name, newline, MAC adds an entry to the shared DiscoveredWifiDevices list.
 * ConnectTCP tears down any earlier connection, opens a TcpClient and starts a background thread
 * that polls the stream and passes received text to Characteristic1. The started flag is shared
 * between DisconnectTCP and that thread and ends the thread's loop; streamTcp is shared between
 * the reader thread and WriteTCP.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Library_Wifi_Xamarin.DependencyServices;
using Library_Wifi_Xamarin.ViewModels.Wifi;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.ViewModels.Base;
using System.Threading.Tasks;
using Library_Wifi_BLE.ViewModels;
using Library_Wifi_BLE.Controllers;
using System.Runtime.CompilerServices;
using Android.Net.Wifi;
using Android.App;
using Android.Content;

namespace NordeVio.Droid.DependencyServices
{
    public class TcpUdp : ITcpUdp
    {
        private TcpClient tcpClient;
        private NetworkStream streamTcp;
        /// <summary>
        /// Bound to port 30303 when the instance is created. The same client receives replies and
        /// sends broadcasts, so replies to a broadcast arrive on the socket that sent it.
        /// </summary>
        private readonly UdpClient udpReceived = new UdpClient(UDP_PORT_NUMBER);
        private readonly byte[] writeBuffer = new byte[1024];
        private readonly byte[] readBuffer = new byte[1024];
        private const int TCP_PORT_NUMBER = 30302;
        private const int UDP_PORT_NUMBER = 30303;
        /// <summary>
        /// ConnectTCP sets this to true before the reader thread starts, so the loop does not exit
        /// at once; DisconnectTCP and the end of the loop set it back to false.
        /// </summary>
        bool started = false;
        private Thread thread;
        private Thread t;
        private IAsyncResult ar_;
        string last_mac_adress_found = "";
        object key;


        public TcpUdp()
        {
            StartUDP();
            // The thread is created but not started, so DisconnectTCP can test thread.IsAlive
            // before any connection has been made.
            thread = new Thread(ListenForPackets);
        }

        // Receive
        public void StartUDP()
        {
            if (t != null)
            {
                throw new Exception("Already started, stop first");
            }
            StartListeningUDP();
        }

        public void StopUDP()
        {
            try
            {
                udpReceived.Close();
            }
            catch
            {

            }
        }

        void StartListeningUDP()
        {
            last_mac_adress_found = "";
            // Only one receive is pending at a time; ReceiveUDP starts the next one after it
            // handles a datagram.
            ar_ = udpReceived.BeginReceive(ReceiveUDP, new object());
        }

         void ReceiveUDP(IAsyncResult ar)
        {
            try
            {

                bool devicePresent = false;
                IPEndPoint ip = new IPEndPoint(IPAddress.Any, UDP_PORT_NUMBER);
                // EndReceive overwrites ip with the sender's endpoint, which supplies the device's
                // IP address.
                byte[] bytes = udpReceived.EndReceive(ar, ref ip);
                string message = Encoding.ASCII.GetString(bytes);

                Console.WriteLine("--- UDP --- From {0} received: {1} ", ip.Address.ToString(), message);
                // For example, "Lamp\nAA:BB\n" splits into ["Lamp", "AA:BB", ""], giving name
                // "Lamp" and MAC "AA:BB". A datagram with no newline adds no device, but listening
                // still resumes.
                String[] array = message.Split('\n');

                if (array.Length > 1)
                {
                    string name = array[0].Trim();
                    string mac = array[1].Trim();
                    string ipAddress = ip.Address.ToString();
                    var device = new DeviceWifiDetailViewModel(name, ipAddress, mac);

                    // A datagram counts as a duplicate only if name, MAC and IP all match, so a
                    // known device that replies from a new IP is added again.
                    for (int i = 0; i < MainWifiController.TcpUdpController.DiscoveredWifiDevices.Count; i++)
                    {

                        if (MainWifiController.TcpUdpController.DiscoveredWifiDevices[i].Name == device.Name
                        && MainWifiController.TcpUdpController.DiscoveredWifiDevices[i].MacAddress == device.MacAddress
                        && MainWifiController.TcpUdpController.DiscoveredWifiDevices[i].IpAddress == device.IpAddress)
                        {
                            devicePresent = true;
                        }
                    }
                    if (!devicePresent)
                        MainWifiController.TcpUdpController.DiscoveredWifiDevices.Add(device);

                    // This is set for every well-formed reply, including duplicates.
                    MainWifiController.TcpUdpController.device_found = true;
                }
                // The next receive is started inside the try, so after an exception no further
                // datagrams are read until StartListeningUDP runs again.
                StartListeningUDP();
            }
            catch (Exception e)
            {
                MainWifiController.UserDialogs.ShowError("Exception: " + e);
            }
        }


        /// <summary>
        /// Callers cannot await this async void method, so every error is handled here. The list is
        /// cleared first so it holds only replies to this broadcast.
        /// </summary>
        public async void SendBroadcastUDP(string message)
        {
            try
            {
                await DisconnectTCP();
                MainWifiController.TcpUdpController.DiscoveredWifiDevices.Clear();

                // The client already bound to the listening port sends the broadcast.
                udpReceived.EnableBroadcast = true;
                IPEndPoint ip = new IPEndPoint(IPAddress.Parse("255.255.255.255"), UDP_PORT_NUMBER);
                byte[] bytes = Encoding.ASCII.GetBytes(message);
                // The datagram is sent three times; ReceiveUDP filters out the duplicate replies
                // this can cause.
                udpReceived.Send(bytes, bytes.Length, ip);
                udpReceived.Send(bytes, bytes.Length, ip);
                udpReceived.Send(bytes, bytes.Length, ip);

            }catch(Exception e)
            {
                // The case is chosen by the exception text. If the network is unreachable, a
                // Wi-Fi-off message is shown and, after 500 ms, loading stops. Any other error
                // shows scan_error and leaves the loading state as it is.
                if(e.ToString().Contains("Network is unreachable"))
                {
                    MainWifiController.DisplayState(MainWifiController.Translator["wifi_off_try"]);
                    MainWifiController.UserDialogs.ShowError(MainWifiController.Translator["wifi_off_try"]);
                    await Task.Delay(500);
                    MainWifiController.StopLoading();
                }
                else
                {
                    MainWifiController.DisplayState(MainWifiController.Translator["scan_error"]);
                    MainWifiController.UserDialogs.ShowError(MainWifiController.Translator["scan_error"]);
                }
            }
        }



        public async Task<bool> DisconnectTCP()
        {
            started = false;
            // The 500 ms wait is much longer than the reader loop's 15 ms sleep, so the loop can
            // see started as false and exit before the thread is checked.
            await Task.Delay(500);
            if (thread.IsAlive)
            {
                thread.Abort();
            }
            // The stream and client are disposed only while connected; the fields keep their
            // references.
            if (tcpClient != null && tcpClient.Connected)
            {
                tcpClient.GetStream().Dispose();
                tcpClient.Dispose();
            }
            return true;
        }


        // Attempt connection, 
        public async Task<bool> ConnectTCP(DeviceWifiDetailViewModel device)
        {
            try
            {
                // Together with the next delay, each connect waits at least one second before the
                // socket opens.
                await DisconnectTCP();
                await Task.Delay(500);

                // Connect
                tcpClient = new TcpClient(device.IpAddress, TCP_PORT_NUMBER);
                streamTcp = tcpClient.GetStream();
                started = true;

                thread = new Thread(ListenForPackets);
                thread.Start();
                // ConnectedDevice is set only after the socket and the reader thread are up.
                // Exceptions other than the two caught below reach the caller through the returned
                // task.
                MainWifiController.TcpUdpController.ConnectedDevice = device;

                return true;
            }
            catch (ArgumentNullException e)
            {
                MainWifiController.UserDialogs.ShowError("ArgumentNullException: " + e);

                return false;
            }
            catch (SocketException e)
            {
                MainWifiController.UserDialogs.ShowError("SocketException: " + e);
                MainWifiController.DisplayState(MainWifiController.Translator["search_for_device_again"]);

                return false;
            }

        }

        // Main tcp reception function
        void ListenForPackets()
        {
            while (started)
            {
                int numberOfBytesRead = 0;

                try
                {
                    // Read tcp data only if ok
                    if (streamTcp != null && streamTcp.CanRead && streamTcp.DataAvailable)
                    {
                        // A single read takes at most 1024 bytes, so a longer message, or one
                        // split by TCP, reaches UpdateValues in several pieces.
                        numberOfBytesRead = streamTcp.Read(readBuffer, 0, readBuffer.Length);
                        var stringByte = Encoding.ASCII.GetString(readBuffer, 0, numberOfBytesRead);


                        // If receiving TCP data
                        Console.WriteLine("--- TCP --- Received: {0}", stringByte);
                        // If Formula.isLetterOrDigit rejects the text, it is converted by
                        // replaceStringToHexa and the loading state ends.
                        if (!MainWifiController.Formula.isLetterOrDigit(stringByte))
                        {
                            stringByte = MainWifiController.Formula.replaceStringToHexa(stringByte);
                            MainWifiController.StopLoading();
                        }

                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.UpdateValues(stringByte);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("A socket error has occurred: " + e);
                    MainWifiController.UserDialogs.ShowError("A socket error has occurred: " + e);
                    // The call is not awaited; the loop breaks at once and the thread finishes
                    // while DisconnectTCP continues.
                    DisconnectTCP();
                    break;
                }
                Thread.Sleep(15);
            }
            started = false;
        }


        // Write TCP
        public void WriteTCP(string message)
        {
            try
            {
                if (streamTcp == null)
                    return;

                // Encoding.ASCII replaces any character outside ASCII with '?'.
                byte[] bufferWrite = Encoding.ASCII.GetBytes(message);
                streamTcp.Write(bufferWrite, 0, bufferWrite.Length);
            }
            catch (ArgumentNullException e)
            {
                MainWifiController.UserDialogs.ShowError("ArgumentNullException: " + e);
            }
            catch (SocketException e)
            {
                MainWifiController.UserDialogs.ShowError("SocketException: " + e);
            }
        }



        public bool ConnectToWifi(string ssid, string password)
        {




            WifiConfiguration wifiConfiguration = new WifiConfiguration();
            // WifiConfiguration takes the SSID and key wrapped in double quotes, for example
            // "MyNet" becomes "\"MyNet\"".
            wifiConfiguration.Ssid = string.Format("\"{0}\"", ssid);
            wifiConfiguration.PreSharedKey = string.Format("\"{0}\"", password);

            WifiManager wfManager = (WifiManager)Application.Context.GetSystemService(Context.WifiService);
            int netWorkId = wfManager.AddNetwork(wifiConfiguration);

            wfManager.Disconnect();
            // Passing true to EnableNetwork disables the other saved networks so the device moves
            // to this one. The method then returns true; the join itself finishes later in the
            // system.
            wfManager.EnableNetwork(netWorkId, true);
            wfManager.Reconnect();

            return true;
        }

        public string GetCurrentWifiSsid()
        {
            // Get current Wifi SSID
            Context context = Application.Context;
            WifiManager wifiManager = (WifiManager)context.GetSystemService(Context.WifiService);
            if (wifiManager != null)
            {
                // Android reports the SSID in quotes; removing them turns "\"MyNet\"" into
                // "MyNet".
                string ssid = wifiManager.ConnectionInfo.SSID.Replace("\"", "");

                return ssid;
            }
            // An empty string means no WifiManager was available.
            return "";
        }

        public void StopListenUDP()
        {
        }
        public void StartListenUDP()
        {
        }
    }
}
