/*
 * Implements the Android side of device discovery and control over the local network. A UDP socket
 * bound to port 30303 is armed when the instance is built, and it re-arms itself after each
 * datagram. Replies of the form name, newline, MAC address become entries in the shared
 * discovered-device list, and SendBroadcastUDP clears that list before sending its probe out of
 * the same socket. ConnectTCP opens a TCP link to a chosen device on port 30302 and starts a
 * background thread that reads it while the started flag is true, passing each chunk as a hex
 * string to the Wi-Fi characteristic view model, while WriteTCP sends ASCII text the other way.
 * DisconnectTCP clears the flag, waits, then disposes the link, and both scanning and connecting
 * call it first; two further helpers use Android's WifiManager to join a network and read the
 * current SSID.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.Net.Wifi;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.DependencyServices;
using Library_Wifi_Xamarin.ViewModels.Wifi;

namespace Rc_Wifi_Xamarin.Droid.DependencyServices
{
    // Tcp -> Transmission Control Protocol
    // Udp -> User Datagram Protocol

    public class TcpUdp : ITcpUdp
    {
        /// <summary>
        /// Created by ConnectTCP; DisconnectTCP disposes it only while Connected reports true, and
        /// the reader thread tests it before each Read.
        /// </summary>
        private TcpClient tcpClient;
        /// <summary>
        /// Stream of the current link, read by the reader thread and written by WriteTCP; it stays
        /// null until the first successful ConnectTCP, which is why WriteTCP sends nothing before
        /// any connection.
        /// </summary>
        private NetworkStream streamTcp;

        /// <summary>
        /// Port the device accepts TCP connections on; ConnectTCP pairs it with the device's
        /// discovered IP address.
        /// </summary>
        private const int TCP_PORT_NUMBER = 30302;
        /// <summary>
        /// Used both as the local port the discovery socket binds to and as the destination port of
        /// the probe, so a reply is only seen if it is addressed to 30303.
        /// </summary>
        private const int UDP_PORT_NUMBER = 30303;

        /// <summary>
        /// Bound to port 30303 when the instance is built; discovery replies are read, and probes
        /// sent, through this socket for the whole life of the object.
        /// </summary>
        private UdpClient udpReceived = new UdpClient(AddressFamily.InterNetwork);
        private byte[] writeBuffer = new byte[4096];
        /// <summary>
        /// One Read fills at most these 16384 bytes; a longer transfer, or one the network splits,
        /// reaches the view model as several separate chunks.
        /// </summary>
        private byte[] readBuffer = new byte[16384];

        /// <summary>
        /// Gate for the reader loop: ConnectTCP sets it before starting the thread, DisconnectTCP
        /// clears it, and the loop clears it on exit. Together with a zero-byte Read it tells a
        /// local disconnect apart from the peer closing the link.
        /// </summary>
        private bool started;

        /// <summary>
        /// The reader thread. The constructor fills it with an unstarted thread, so IsAlive, read
        /// by DisconnectTCP and by the loop, has an object to query before the first connection;
        /// ConnectTCP replaces it with a started one.
        /// </summary>
        private Thread thread, t;

        string last_mac_adress_found = "";

        /// <summary>
        /// Handle of the latest BeginReceive, kept only for logging.
        /// </summary>
        private IAsyncResult ar_;

        private object key;

        /// <summary>
        /// Binds the discovery socket and arms the first receive, so replies can be collected from
        /// the moment the instance exists. If Bind fails, for example because another socket holds
        /// 30303 without address reuse, the exception leaves the constructor.
        /// </summary>
        public TcpUdp()
        {
            string MethodName = "TcpUdp";

            // Port 30303 shared with other sockets on this host (stand-in devices on 127.0.0.x);
            // broadcast allowed for any probe address (POOL_UDP_BROADCAST).
            udpReceived.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            // ReuseAddress has to be set before Bind for it to apply; IPAddress.Any accepts
            // datagrams arriving on every local interface.
            udpReceived.Client.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Any, UDP_PORT_NUMBER));
            udpReceived.EnableBroadcast = true;
            // Posts the first BeginReceive; from then on ReceiveUDP keeps the chain going.
            StartUDP();
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "StartUDP");

            // Not started here; see the thread field.
            thread = new Thread(ListenForPackets);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "thread = ", thread);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "thread.ExecutionContext = ", thread.ExecutionContext);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "thread.IsAlive = ", thread.IsAlive);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "thread.IsBackground = ", thread.IsBackground);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "thread.IsThreadPoolThread = ", thread.IsThreadPoolThread);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "thread.ManagedThreadId = ", thread.ManagedThreadId);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "thread.Name = ", thread.Name);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "thread.Priority = ", thread.Priority);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "thread.ThreadState = ", thread.ThreadState);
        }

        /// <summary>
        /// Arms the discovery receive through StartListeningUDP; the constructor calls it once.
        /// </summary>
        public void StartUDP()
        {
            string MethodName = "StartUDP";

            if (t != null)
                throw new Exception("Already started, stop first");
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Started listening");
            StartListeningUDP();
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "StartListeningUDP");
        }

        /// <summary>
        /// Closes the discovery socket. The pending receive then completes with an error, so
        /// ReceiveUDP ends up in its catch and does not re-arm. Any later SendBroadcastUDP fails
        /// inside its own catch.
        /// </summary>
        public void StopUDP()
        {
            string MethodName = "StopUDP";
            try
            {
                udpReceived.Close();
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Stopped listening");
            }
            catch (Exception e)
            {
                // Errors from Close are logged and reported, not rethrown.
                AppCenterController.SendInformationToAppCenterAsync(e);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "CATCH", "Message = ", e.Message);
            }
        }

        /// <summary>
        /// Posts one asynchronous receive whose callback, ReceiveUDP, runs on a pool thread when a
        /// datagram arrives. Only one receive is outstanding at a time, because the next one is
        /// posted from inside the callback.
        /// </summary>
        void StartListeningUDP()
        {
            string MethodName = "StartListeningUDP";

            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "StartListeningUDP");

            last_mac_adress_found = "";
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "last_mac_adress_found = ", last_mac_adress_found);
            // ReceiveUDP ignores this state object and reads the socket field directly.
            ar_ = udpReceived.BeginReceive(new AsyncCallback(ReceiveUDP), new object());
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "ar_ = ", ar_);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "ar_.AsyncState = ", ar_.AsyncState);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "ar_.AsyncWaitHandle = ", ar_.AsyncWaitHandle);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "ar_.CompletedSynchronously = ", ar_.CompletedSynchronously);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "ar_.IsCompleted = ", ar_.IsCompleted);
        }

        void ReceiveUDP(IAsyncResult ar)
        {
            string MethodName = "ReceiveUDP";
            try
            {
                bool is_already_scanned = false;
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "is_already_scanned = ", is_already_scanned);
                // Placeholder only; EndReceive overwrites it with the sender's address and port.
                var ip = new System.Net.IPEndPoint(System.Net.IPAddress.Any, UDP_PORT_NUMBER);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "ip = ", ip);
                byte[] bytes = udpReceived.EndReceive(ar, ref ip);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "bytes = ", bytes);
                // ASCII decoding turns any byte above 127 into '?', so a name or MAC containing
                // such bytes is stored altered.
                string message = System.Text.Encoding.ASCII.GetString(bytes);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "message = ", message);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "ip.Address.ToString()", ip.Address.ToString());
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "message", message);
                string[] sub_string = message.Split('\n');
                foreach (var item in sub_string)
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "substring = ", item);
                }
                // A datagram without a newline gives one part and adds nothing; only the receive
                // is re-armed. Parts after the second are never read.
                if (sub_string.Length > 1)
                {
                    // Trim also removes the '\r' of a CRLF line ending, so "Dev1\r\n" still yields
                    // Dev1.
                    string name = sub_string[0].Trim();
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "name = ", name);
                    string mac_address = sub_string[1].Trim();
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "mac_address = ", mac_address);
                    string ip_address = ip.Address.ToString();
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "ip_address = ", ip_address);
                    var discoveredDevice = new DeviceWifiDetailViewModel(name, ip_address, mac_address);
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "discoveredDevice = ", discoveredDevice);
                    // Linear scan of the shared list. An entry counts as a duplicate only when
                    // name, MAC and IP all match, so the same device replying from a new IP is
                    // listed a second time.
                    for (int i = 0; i < MainWifiController.TcpUdpController.DiscoveredWifiDevices.Count; i++)
                    {
                        if ((MainWifiController.TcpUdpController.DiscoveredWifiDevices[i].Name == discoveredDevice.Name) &&
                            (MainWifiController.TcpUdpController.DiscoveredWifiDevices[i].MacAddress == discoveredDevice.MacAddress) &&
                            (MainWifiController.TcpUdpController.DiscoveredWifiDevices[i].IpAddress == discoveredDevice.IpAddress))
                        {
                            is_already_scanned = true;
                            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "is_already_scanned = ", is_already_scanned);
                            break;
                        }
                    }
                    if (is_already_scanned == false)
                    {
                        MainWifiController.TcpUdpController.DiscoveredWifiDevices.Add(discoveredDevice);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Add discoveredDevice = ", discoveredDevice);
                    }
                    // Set for duplicates too, so it signals that a well-formed reply arrived, not
                    // that the list grew.
                    MainWifiController.TcpUdpController.device_found = true;
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "device_found = ", MainWifiController.TcpUdpController.device_found);
                }

                // Re-armed only on this success path. Any exception above jumps to the catch,
                // which does not call it, and from then on no further replies are received.
                StartListeningUDP();
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "StartListeningUDP()");
            }
            catch (Exception e)
            {
                // Besides being reported, the full exception text is shown to the user in an error
                // dialog for 2000 ms.
                AppCenterController.SendInformationToAppCenterAsync(e);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "EXCEP", "Exception: {0}", e);
                MainWifiController.UserDialogs.ShowError("Exception: " + e, 2000);
            }
        }

        /// <summary>
        /// Starts a scan: it drops any TCP link, empties the discovered list, then sends one
        /// datagram, and ReceiveUDP collects the replies into the emptied list. Because the method
        /// is async void, callers cannot await the send or observe its errors; every exception is
        /// handled here with a state message and an error dialog.
        /// </summary>
        public async void SendBroadcastUDP(string message)
        {
            string MethodName = "SendBroadcastUDP";
            try
            {
                // Awaited first, so the 500 ms wait inside DisconnectTCP delays the probe, and the
                // list is cleared only after the link is down.
                await DisconnectTCP();
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "DisconnectTCP()");

                // Cleared before sending so that replies to this probe fill a fresh list.
                MainWifiController.TcpUdpController.DiscoveredWifiDevices.Clear();
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Clear()");

                // Sent through the listener, so the probe leaves from 30303 and is addressed to
                // 30303.
                UdpClient udpClient = udpReceived;
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "udpClient = ", udpClient);

                // Limited broadcast by default: it reaches only hosts on the local segment and never
                // passes a router. POOL_UDP_BROADCAST points it elsewhere (e.g. 127.255.255.255).
                var ip = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(Environment.GetEnvironmentVariable("POOL_UDP_BROADCAST") ?? "255.255.255.255"), UDP_PORT_NUMBER);
                // An address that IPAddress.Parse rejects throws before anything is sent and is
                // shown through the scan_error branch below.
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "ip = ", ip);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "UDP_PORT_NUMBER = ", UDP_PORT_NUMBER);

                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(message);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "bytes = ", bytes);

                // A send failure throws here, and the catch sorts it by its text.
                udpClient.Send(bytes, bytes.Length, ip);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "udpClient.Send()");

                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Sent = ", message);
            }
            catch (Exception e)
            {
                AppCenterController.SendInformationToAppCenterAsync(e);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "EXCEP", "Exception = ", e);
                // The branch is chosen by searching the exception's whole ToString text, stack
                // trace included, for "Network is unreachable". Any other failure, a bad broadcast
                // address among them, is shown as scan_error.
                if (e.ToString().Contains("Network is unreachable"))
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "EXCEP", "DisplayState = ", MainWifiController.Translator["wifi_off_try"]);
                    MainWifiController.MainPage.DisplayState(MainWifiController.Translator["wifi_off_try"]);
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "EXCEP", "Title = wifi_off_try");
                    MainWifiController.UserDialogs.ShowError(MainWifiController.Translator["wifi_off_try"], 2000);
                    await Task.Delay(500);
                }
                else
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "ERROR", "DisplayState = ", MainWifiController.Translator["scan_error"]);
                    MainWifiController.MainPage.DisplayState(MainWifiController.Translator["scan_error"]);
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "ERROR", "Title = scan_error");
                    MainWifiController.UserDialogs.ShowError(MainWifiController.Translator["scan_error"], 2000);
                }
            }
        }

        /// <summary>
        /// Ends the current link and always returns true. Clearing the flag and then waiting 500 ms
        /// gives the reader, which sleeps 15 ms between turns, the chance to leave its loop at the
        /// top; a reader blocked inside Read is released by the disposal further down.
        /// </summary>
        public async Task<bool> DisconnectTCP()
        {
            string MethodName = "DisconnectTCP";

            started = false;
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "started = ", started);
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "wait 500ms");
            await Task.Delay(500);
            // A reader still blocked in Read after the wait never sees the flag; the Dispose below
            // ends its Read with 0 bytes, and the reader leaves without reporting a lost link.
            if (thread.IsAlive)
            {
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "thread.IsAlive");
            }
            // Null only until the first successful connection.
            if (tcpClient != null)
            {

                // A client whose Connected is false is neither disposed nor cleared, and streamTcp
                // keeps referring to its stream.
                if (tcpClient.Connected)
                {
                    tcpClient.GetStream().Dispose();
                    tcpClient.Dispose();
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Dispose");
                }
            }
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "DisconnectTCP");
            return true;
        }

        /// <summary>
        /// Opens a TCP link to the device at its discovered IP on port 30302 and starts the reader.
        /// It returns true once the reader thread is running and ConnectedDevice is set. It returns
        /// false, after reporting and showing an error, when the address is null or the socket
        /// cannot connect. Other exception types are not caught here and reach the awaiting caller.
        /// </summary>
        public async Task<bool> ConnectTCP(DeviceWifiDetailViewModel device)
        {
            string MethodName = "ConnectTCP";

            try
            {
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Try to connect to", device.Name);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Try to connect to", device.IpAddress);

                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "await DisconnectTCP();");
                await DisconnectTCP();

                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "await Task.Delay(500);");
                // A second 500 ms on top of the wait inside DisconnectTCP, so at least a second
                // passes between the call and the new connection attempt.
                await Task.Delay(500);

                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "device.IpAddress = ", device.IpAddress);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP_PORT_NUMBER = ", TCP_PORT_NUMBER);
                // This constructor resolves the host and connects synchronously, blocking the
                // calling thread until the link is up or a SocketException is thrown; a null
                // IpAddress gives the ArgumentNullException handled below.
                tcpClient = new TcpClient(device.IpAddress, TCP_PORT_NUMBER);

                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "tcpClient.GetStream() = ", tcpClient.GetStream());
                streamTcp = tcpClient.GetStream();

                // Must be true before Start, or the new thread finds the loop condition false and
                // exits at once.
                started = true;

                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Dispose");
                thread = new Thread(ListenForPackets);

                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Dispose");
                thread.Start();

                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Dispose");
                // Set only after the reader is running, so a failed attempt leaves the previous
                // value in place.
                MainWifiController.TcpUdpController.ConnectedDevice = device;

                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Connected!");
                return true;
            }
            catch (ArgumentNullException e)
            {
                AppCenterController.SendInformationToAppCenterAsync(e);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "EXCEP", "ArgumentNullException: {0}", e);
                MainWifiController.UserDialogs.ShowError("ArgumentNullException: " + e, 2000);
                return false;
            }
            catch (SocketException e)
            {
                AppCenterController.SendInformationToAppCenterAsync(e);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "EXCEP", "SocketException: {0}", e);
                MainWifiController.UserDialogs.ShowError("SocketException: " + e.Message, 2000);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "EXCEP", "DisplayState = ", MainWifiController.Translator["search_for_device_again"]);
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["search_for_device_again"]);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Title = scan_error");
                return false;
            }
        }

        /// <summary>
        /// Body of the reader thread. Each turn logs diagnostics, does one blocking Read, forwards
        /// the bytes and sleeps 15 ms. It leaves the loop when started is false at the top, on a
        /// zero-byte Read, or on any exception inside the try, and it clears started on the way
        /// out.
        /// </summary>
        void ListenForPackets()
        {
            string MethodName = "ListenForPackets";
            while (started)
            {
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "started = ", started);
                if (readBuffer.Length > 0)
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "COND OK : readBuffer.Length > 0");
                }
                else
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "COND FAIL : readBuffer.Length > 0");
                }
                if (thread.IsAlive)
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "COND OK : thread.IsAlive");
                }
                else
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "COND FAIL : thread.IsAlive");
                }
                if (tcpClient != null)
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "COND OK : tcpClient != null");
                }
                else
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "COND FAIL : tcpClient != null");
                }
                if (tcpClient.GetStream() != null)
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "COND OK : tcpClient.GetStream() != null");
                }
                else
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "COND FAIL : tcpClient.GetStream() != null");
                }
                if (tcpClient.GetStream().CanRead)
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "COND OK : tcpClient.GetStream().CanRead");
                }
                else
                {
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "COND FAIL : tcpClient.GetStream().CanRead");
                }
                try
                {
                    // The same conditions are tested again inside the try. When any of them fails,
                    // no Read happens and the loop sleeps and tries again for as long as started
                    // stays true.
                    if (readBuffer.Length > 0 &&
                    thread.IsAlive &&
                    tcpClient != null &&
                    tcpClient.GetStream() != null &&
                    tcpClient.GetStream().CanRead)
                    {

                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "COND OK CONFIRMED");

                        // Blocks until data arrives, the peer closes or the socket is disposed.
                        // The count ranges from 0 to 16384 and does not follow message boundaries.
                        int bytesRead = streamTcp.Read(readBuffer, 0, readBuffer.Length);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "bytesRead (bytes)", bytesRead);
                        // Zero bytes after started was cleared means the disconnect was local, so
                        // the loop ends quietly without touching the device lists.
                        if (bytesRead == 0 && !started)
                            break;

                        // Zero bytes means the peer closed the connection. Both the Wi-Fi and the
                        // BLE device lists are disconnected and the reader stops.
                        if (bytesRead == 0)
                        {
                            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFO", "DisconnectAllDevices");
                            MainWifiController.WifiController.DeviceWifiListVM.DisconnectAllWifiDevices();
                            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "DisconnectAllDevices");
                            MainWifiController.BleController.DeviceBleListVM.DisconnectAllDevices();
                            DebugController.PrintToConsole(GetType().FullName, MethodName, "EXCEP", "DisplayState = ", MainWifiController.Translator["connection_lost"]);
                            MainWifiController.MainPage.DisplayState(MainWifiController.Translator["connection_lost"]);
                            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "DisplayState connection_lost");
                            break;
                        }
                        else
                        {
                            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "OK");
                        }
                        // These eight decodings of the same bytes mostly feed the logs; only
                        // TCPString, after the hex conversion, reaches the view model. Because
                        // TCPString is an ASCII decoding, any byte above 127 is already '?' before
                        // that conversion.
                        string TCPString = System.Text.Encoding.ASCII.GetString(readBuffer, 0, bytesRead);
                        string TCPAsciii = System.Text.Encoding.ASCII.GetString(readBuffer, 0, bytesRead);
                        string TCPBigEndianUnicode = System.Text.Encoding.BigEndianUnicode.GetString(readBuffer, 0, bytesRead);
                        string TCPUTF8 = System.Text.Encoding.UTF8.GetString(readBuffer, 0, bytesRead);
                        string TCPUnicode = System.Text.Encoding.Unicode.GetString(readBuffer, 0, bytesRead);
                        string TCPUTF7 = System.Text.Encoding.UTF7.GetString(readBuffer, 0, bytesRead);
                        string TCPUTF32 = System.Text.Encoding.UTF32.GetString(readBuffer, 0, bytesRead);
                        string TCPUTF32Char = System.Text.Encoding.UTF32.GetString(readBuffer, 0, bytesRead);


                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (STRING) = ", TCPString);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (ASCII) = ", TCPAsciii);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (BigEndianUnicode) = ", TCPBigEndianUnicode);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (UTF8) = ", TCPUTF8);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (Unicode) = ", TCPUnicode);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (UTF7) = ", TCPUTF7);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (UTF32) = ", TCPUTF32);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (UTF32) = ", TCPUTF32Char);

                        TCPString = MainWifiController.Formula.replaceStringToHexa(TCPString);
                        TCPAsciii = MainWifiController.Formula.replaceStringToHexa(TCPAsciii);
                        TCPBigEndianUnicode = MainWifiController.Formula.replaceStringToHexa(TCPBigEndianUnicode);
                        TCPUTF8 = MainWifiController.Formula.replaceStringToHexa(TCPUTF8);
                        TCPUnicode = MainWifiController.Formula.replaceStringToHexa(TCPUnicode);
                        TCPUTF7 = MainWifiController.Formula.replaceStringToHexa(TCPUTF7);
                        TCPUTF32 = MainWifiController.Formula.replaceStringToHexa(TCPUTF32);
                        TCPUTF32Char = MainWifiController.Formula.replaceStringToHexa(TCPUTF32Char);

                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (HEXA) = ", TCPString);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (ASCII) = ", TCPAsciii);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (BigEndianUnicode) = ", TCPBigEndianUnicode);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (UTF8) = ", TCPUTF8);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (Unicode) = ", TCPUnicode);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (UTF7) = ", TCPUTF7);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (UTF32) = ", TCPUTF32);
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "TCP RETURN (UTF32) = ", TCPUTF32Char);

                        // The only place received data is passed on. Each Read's chunk is
                        // delivered on its own, in arrival order.
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.UpdateValues(TCPString);
                    }
                    else
                    {
                        DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "COND FAIL CONFIRMED");
                    }
                }
                catch (Exception e)
                {
                    // Any failure ends the reader, including the ObjectDisposedException or
                    // IOException that Read throws once the socket is closed. DisconnectTCP is not
                    // awaited, so the loop breaks at once and the flag reset and disposal follow
                    // after its 500 ms wait.
                    AppCenterController.SendInformationToAppCenterAsync(e);
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "EXCEP", "e = ", e);
                    DebugController.PrintToConsole(GetType().FullName, MethodName, "EXCEP", "e.Message = ", e.Message);
                    DisconnectTCP();
                    break;
                }
                // This pause is also the window in which a flag cleared by DisconnectTCP is
                // noticed at the top of the loop.
                System.Threading.Thread.Sleep(15);
            }
            started = false;
        }

        /// <summary>
        /// Sends text to the connected device as ASCII, so any character outside 0–127 goes out as
        /// '?'. Before the first successful ConnectTCP it returns without sending anything. Write
        /// blocks until the bytes have been handed to the socket.
        /// </summary>
        public void WriteTCP(string message)
        {
            string MethodName = "WriteTCP";

            try
            {
                if (streamTcp == null)
                {
                    return;
                }

                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(message);
                streamTcp.Write(bytes, 0, bytes.Length);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "Sent = ", message);
            }
            catch (ArgumentNullException e)
            {
                AppCenterController.SendInformationToAppCenterAsync(e);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "EXCEP", "ArgumentNullException: {0}", e);
                MainWifiController.UserDialogs.ShowError("ArgumentNullException: " + e.Message, 2000);
            }
            catch (SocketException e)
            {
                AppCenterController.SendInformationToAppCenterAsync(e);
                DebugController.PrintToConsole(GetType().FullName, MethodName, "EXCEP", "SocketException: {0}", e);
                MainWifiController.UserDialogs.ShowError("SocketException: " + e.Message, 2000);
            }
        }

        /// <summary>
        /// Asks Android to join a network protected by a pre-shared key, and always returns true
        /// whether or not the join later succeeds. Android expects a text SSID and passphrase
        /// wrapped in double quotes, so an SSID Home is stored as "Home" with the quotes included.
        /// </summary>
        public bool ConnectToWifi(string ssid, string password)
        {
            WifiConfiguration wifiConfiguration = new WifiConfiguration();
            wifiConfiguration.Ssid = string.Format("\"{0}\"", ssid);
            wifiConfiguration.PreSharedKey = string.Format("\"{0}\"", password);
            WifiManager wifiManager = (WifiManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.WifiService);
            // AddNetwork returns the new network id, or -1 when Android rejects the configuration.
            int newNetId = wifiManager.AddNetwork(wifiConfiguration);
            wifiManager.Disconnect();
            // The current connection is dropped first, and enabling the new id with the true flag
            // asks Android to prefer it, so the Reconnect that follows targets the network just
            // added.
            wifiManager.EnableNetwork(newNetId, true);
            wifiManager.Reconnect();

            return true;
        }

        /// <summary>
        /// Returns the SSID of the current connection with its quotes removed, or an empty string
        /// when the WifiManager service cannot be obtained. Android wraps SSIDs it can decode as
        /// text in quotes, so "Home" in quotes comes back as Home; the Replace also removes any
        /// quote that is part of the name itself.
        /// </summary>
        public string GetCurrentWifiSsid()
        {
            string MethodName = "MethodName";
            DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "GetCurrentWifiSsid");

            Android.Content.Context context = Android.App.Application.Context;
            WifiManager wifiManager = (WifiManager)context.GetSystemService(Android.Content.Context.WifiService);

            if (wifiManager != null)
            {
                return wifiManager.ConnectionInfo.SSID.Replace("\"", "");
            }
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
