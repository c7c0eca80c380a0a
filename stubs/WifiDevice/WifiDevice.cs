// Stand-in for a Wi-Fi controller box (Ixrinix WiL projector or Meteor) as Rc_Wifi_Xamarin.Droid's TcpUdp talks to it
// (notes/protocol.md part 2). Answers the UDP discovery probe "D" with "name\nMAC" from its own address (the app takes
// the reply's source IP as the device IP; a broadcast probe is answered on the probe address, which every app on this
// machine hears), prints the "C" (switch to BLE) and "E" (Wi-Fi reset) datagrams, serves TCP port 30302: pushes its
// state on connect and after each {"key":value} command (printed and kept; a WiL applies it to its state). State from
// wifi-devices.json. Probes are heard on ip:30303 and on the probe address (POOL_UDP_BROADCAST, default
// 127.255.255.255), both with SO_REUSEADDR so devices and the app share port 30303.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace Stubs.WifiDevice
{
    public sealed class WifiDevice : IDisposable
    {
        public const int UdpPort = 30303, TcpPort = 30302;

        public string Id { get; }
        public string Name { get; }
        public string Mac { get; }
        /// <summary>"wil" or "meteor".</summary>
        public string Kind { get; }
        public IPAddress Address { get; }
        /// <summary>WiL state tokens: colour, brightness, speed, power.</summary>
        public Dictionary<string, string> State { get; } = new Dictionary<string, string>();
        /// <summary>Every command received over TCP, e.g. {"projecteur":FFFFFFFF}.</summary>
        public List<string> Commands { get; } = new List<string>();
        /// <summary>Every UDP datagram received ("D", "C", "E").</summary>
        public List<string> Datagrams { get; } = new List<string>();
        /// <summary>Every state message pushed over TCP.</summary>
        public List<string> Pushed { get; } = new List<string>();
        public int ConnectionCount { get { lock (clients) return clients.Count; } }

        readonly string[] frame;
        readonly int pushEveryMs;
        int counter;
        readonly List<UdpClient> udp = new List<UdpClient>();
        readonly List<TcpClient> clients = new List<TcpClient>();
        readonly CancellationTokenSource stop = new CancellationTokenSource();
        TcpListener listener;

        WifiDevice(JsonObject entry, IPAddress address)
        {
            Id = (string)entry["id"];
            Name = (string)entry["name"];
            Mac = (string)entry["mac"];
            Kind = (string)entry["kind"];
            Address = address;
            pushEveryMs = (int?)entry["push_every_ms"] ?? 0;
            if (entry["state"] is JsonObject state)
                foreach (var kv in state) State[kv.Key] = (string)kv.Value;
            if (entry["frame"] is JsonArray blocks)
                frame = blocks.Select(b => (string)b).ToArray();
        }

        /// <summary>The device with this id from dataFile (default: wifi-devices.json next to this assembly),
        /// on address ip. Call Start to serve.</summary>
        public static WifiDevice Load(string id, string ip = "127.0.0.2", string dataFile = null)
        {
            dataFile = dataFile ?? Path.Combine(AppContext.BaseDirectory, "wifi-devices.json");
            var devices = JsonNode.Parse(File.ReadAllText(dataFile))["devices"].AsArray();
            var entry = devices.FirstOrDefault(d => (string)d["id"] == id)
                ?? throw new ArgumentException("no device '" + id + "' in " + dataFile);
            return new WifiDevice(entry.AsObject(), IPAddress.Parse(ip));
        }

        void Print(string text) => Console.WriteLine("[wifi-device " + Name + " " + Address + "] " + text);

        public WifiDevice Start()
        {
            var own = Bind(Address);
            var probe = IPAddress.Parse(Environment.GetEnvironmentVariable("POOL_UDP_BROADCAST") ?? "127.255.255.255");
            if (!probe.Equals(Address))
                Bind(probe);
            listener = new TcpListener(Address, TcpPort);
            listener.Start();
            foreach (var u in udp)
                _ = ReceiveLoop(u, own);
            _ = AcceptLoop();
            if (pushEveryMs > 0)
                _ = PushLoop();
            Print("UDP " + string.Join(", ", udp.Select(u => u.Client.LocalEndPoint)) + ", TCP " + listener.LocalEndpoint + ", MAC " + Mac);
            return this;
        }

        UdpClient Bind(IPAddress address)
        {
            var u = new UdpClient(AddressFamily.InterNetwork);
            u.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            u.Client.Bind(new IPEndPoint(address, UdpPort));
            u.EnableBroadcast = true;
            udp.Add(u);
            return u;
        }

        async Task ReceiveLoop(UdpClient u, UdpClient own)
        {
            while (!stop.IsCancellationRequested)
            {
                UdpReceiveResult r;
                try { r = await u.ReceiveAsync(stop.Token); }
                catch (Exception) { return; }
                string text = Encoding.ASCII.GetString(r.Buffer).Trim();
                if (text.Contains("\n"))
                    continue;   // another device's answer on the probe address
                lock (Datagrams) Datagrams.Add(text);
                if (text == "D")
                {
                    // A broadcast probe is answered on the probe address, so every app listening on this machine
                    // hears it (several share port 30303); the app takes the source, this device's own address.
                    var to = u == own ? r.RemoteEndPoint : new IPEndPoint(((IPEndPoint)u.Client.LocalEndPoint).Address, UdpPort);
                    byte[] answer = Encoding.ASCII.GetBytes(Name + "\n" + Mac);
                    own.Send(answer, answer.Length, to);
                    Print("probe D from " + r.RemoteEndPoint + ", answered " + Name + " / " + Mac + " to " + to);
                }
                else if (text == "C")
                    Print("datagram C from " + r.RemoteEndPoint + ": switch to BLE mode");
                else if (text == "E")
                    Print("datagram E from " + r.RemoteEndPoint + ": Wi-Fi reset");
                else
                    Print("datagram '" + text + "' from " + r.RemoteEndPoint + " ignored");
            }
        }

        async Task AcceptLoop()
        {
            while (!stop.IsCancellationRequested)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(stop.Token); }
                catch (Exception) { return; }
                lock (clients) clients.Add(client);
                Print("app connected from " + client.Client.RemoteEndPoint);
                // The first push comes a moment after the accept, as from a real box: the app marks the link
                // "on" once its connect returns, and the pushed state must come after that.
                _ = Task.Run(async () => { await Task.Delay(500); Send(client, StateMessage()); Serve(client); });
            }
        }

        /// <summary>Reads the un-delimited {"key":value} commands; each is printed, kept, applied, and the state
        /// pushed again.</summary>
        void Serve(TcpClient client)
        {
            var buffer = new byte[4096];
            var pending = new StringBuilder();
            try
            {
                var stream = client.GetStream();
                int n;
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    pending.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    int end;
                    while ((end = pending.ToString().IndexOf('}')) >= 0)
                    {
                        string command = pending.ToString(0, end + 1).Trim();
                        pending.Remove(0, end + 1);
                        lock (Commands) Commands.Add(command);
                        Print("command " + command);
                        Apply(command);
                        Push();
                    }
                }
            }
            catch (Exception) { }
            bool wasOpen;
            lock (clients) wasOpen = clients.Remove(client);
            if (wasOpen)
                Print("app disconnected");
            client.Dispose();
        }

        /// <summary>WiL: the value reaches the box as hex (DecToHexa): FFFFFFFF toggles the power (FE on, FF off),
        /// C..F sets the brightness, 17..19 the speed, FA..FC (250..252, mode switches) change nothing, any other
        /// value is a colour. Meteor commands are kept and printed only.</summary>
        void Apply(string command)
        {
            int colon = command.IndexOf(':');
            if (Kind != "wil" || colon < 0)
                return;
            string key = command.Substring(1, colon - 1).Trim().Trim('"');
            string value = command.Substring(colon + 1).TrimEnd('}').Trim().ToUpperInvariant();
            if (key != "projecteur" || value == "")
                return;
            lock (State)
            {
                if (value == "FFFFFFFF")
                    State["power"] = State["power"] == "FE" ? "FF" : "FE";
                else if (value == "FE" || value == "FF")
                    State["power"] = value;
                else if (value is "C" or "D" or "E" or "F")
                    State["brightness"] = value;
                else if (value is "17" or "18" or "19")
                    State["speed"] = value;
                else if (!(value is "FA" or "FB" or "FC"))
                    State["colour"] = value;
            }
        }

        /// <summary>WiL: "colour brightness speed power" (the app strips the spaces, then finds each token with
        /// its regex). Meteor: the 160 hex chars with C1 byte 2 (ignored by the app) counting up, since the app
        /// drops a frame equal to the last one.</summary>
        public string StateMessage()
        {
            if (Kind == "meteor")
            {
                string c1 = frame[0].Substring(0, 4) + (Interlocked.Increment(ref counter) & 0xFF).ToString("X2") + frame[0].Substring(6);
                return c1 + frame[1] + frame[2] + frame[3];
            }
            lock (State)
                return State["colour"] + " " + State["brightness"] + " " + State["speed"] + " " + State["power"];
        }

        /// <summary>Pushes the state to every connected app.</summary>
        public void Push()
        {
            TcpClient[] now;
            lock (clients) now = clients.ToArray();
            foreach (var c in now)
                Send(c, StateMessage());
        }

        void Send(TcpClient client, string message)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(message);
            try
            {
                lock (client) client.GetStream().Write(bytes, 0, bytes.Length);
                lock (Pushed) Pushed.Add(message);
                Print("pushed " + message);
            }
            catch (Exception e) { Print("push failed: " + e.Message); }
        }

        async Task PushLoop()
        {
            while (!stop.IsCancellationRequested)
            {
                try { await Task.Delay(pushEveryMs, stop.Token); }
                catch (Exception) { return; }
                Push();
            }
        }

        /// <summary>The device closes its TCP connections (keeps listening).</summary>
        public void CloseConnections()
        {
            TcpClient[] now;
            lock (clients) { now = clients.ToArray(); clients.Clear(); }
            foreach (var c in now)
            {
                try { c.Client.Shutdown(SocketShutdown.Both); } catch (Exception) { }
                c.Dispose();
            }
            Print("closed " + now.Length + " connection(s)");
        }

        public void Dispose()
        {
            stop.Cancel();
            CloseConnections();
            listener?.Stop();
            foreach (var u in udp)
                u.Dispose();
        }
    }
}
