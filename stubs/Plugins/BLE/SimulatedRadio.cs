// Stands in for the phone's BLE radio (Plugin.BLE's platform implementation) and for the pool
// controllers in range: a plain simulation. Each controller's name, advertisement, GATT table and
// status frames come from ble-devices.json (embedded; env POOL_BLE_DEVICES_FILE points at another
// file). Env POOL_BLE_DEVICES (comma list of keys, names or ids) picks which are in range; default
// "meteor2,wil"; empty or "none" = nothing in range.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;

namespace Plugin.BLE
{
    /// <summary>The simulated controllers and what the app wrote to them (for tests and the host).</summary>
    public static class SimulatedRadio
    {
        public const string DefaultInRange = "meteor2,wil";

        /// <summary>Every write, in order ("[ble write] device: text" is also printed).</summary>
        public static readonly List<BleWrite> Writes = new List<BleWrite>();

        private static List<SimulatedDevice> _devices;

        /// <summary>All controllers of the data file (loaded once).</summary>
        public static IList<SimulatedDevice> Devices
        {
            get { return _devices ?? (_devices = Load().Select(d => new SimulatedDevice(d)).ToList()); }
        }

        /// <summary>The controllers POOL_BLE_DEVICES puts in range, read at each scan.</summary>
        public static IEnumerable<SimulatedDevice> InRange()
        {
            var setting = Environment.GetEnvironmentVariable("POOL_BLE_DEVICES") ?? DefaultInRange;
            var wanted = setting.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
            return Devices.Where(d => wanted.Any(w => d.Matches(w)));
        }

        /// <summary>Drops the link of every connected controller (or the one named), as when it goes out of range.</summary>
        public static void LoseConnection(string device = null)
        {
            foreach (var d in Devices.Where(d => d.State == DeviceState.Connected && (device == null || d.Matches(device))).ToList())
                d.Adapter.Lose(d);
        }

        /// <summary>Forgets the writes and the controllers' state; the data file is read again.</summary>
        public static void Reset()
        {
            lock (Writes) Writes.Clear();
            _devices = null;
        }

        private static List<DeviceData> Load()
        {
            var path = Environment.GetEnvironmentVariable("POOL_BLE_DEVICES_FILE");
            string json;
            if (!string.IsNullOrEmpty(path))
                json = File.ReadAllText(path);
            else
                using (var reader = new StreamReader(typeof(SimulatedRadio).Assembly.GetManifestResourceStream("ble-devices.json")))
                    json = reader.ReadToEnd();
            return JsonConvert.DeserializeObject<DataFile>(json).Devices;
        }

        internal static byte[] Bytes(string hex, string text)
        {
            if (text != null) return Encoding.UTF8.GetBytes(text);
            hex = (hex ?? "").Replace(" ", "");
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
        }
    }

    public class BleWrite
    {
        public string Device;
        public Guid Characteristic;
        public string Text;
        public override string ToString() => Device + ": " + Text;
    }

    // ---- the data file ----
    internal class DataFile { public List<DeviceData> Devices; }
    internal class DeviceData
    {
        public string Key; public Guid Id; public string Name; public int Rssi;
        public List<RecordData> Advertisement; public List<ServiceData> Services;
    }
    internal class RecordData { public AdvertisementRecordType Type; public string Hex; public string Text; }
    internal class ServiceData { public Guid Id; public string Name; public List<CharacteristicData> Characteristics; }
    internal class CharacteristicData
    {
        public Guid Id; public string Name; public CharacteristicPropertyType Properties;
        /// <summary>Hex frames: the first is the value at connection, the next ones are notified once updates start.</summary>
        public List<string> Frames;
        /// <summary>Plain-text value instead of Frames.</summary>
        public string Text;
        /// <summary>Writes here are commands: the controller notifies its status frames again after each.</summary>
        public bool Commands;
        /// <summary>Byte of the last frame that changes on each repeat (one the app ignores).</summary>
        public int? Counter;
    }

    /// <summary>The phone's Bluetooth: always on.</summary>
    public class SimulatedBluetoothLE : IBluetoothLE
    {
        /// <summary>
        /// Never raised here because the state never changes, whereas Plugin.BLE raises it when the
        /// phone's Bluetooth is switched on or off.
        /// </summary>
        public event EventHandler<BluetoothStateChangedArgs> StateChanged;
        public BluetoothState State => BluetoothState.On;
        public bool IsOn => State == BluetoothState.On;
        public SimulatedAdapter Adapter { get; } = new SimulatedAdapter();
    }

    public class SimulatedAdapter : IAdapter
    {
        private readonly List<IDevice> _connected = new List<IDevice>();
        private CancellationTokenSource _scan;

        public event EventHandler<DeviceEventArgs> DeviceDiscovered;
        public event EventHandler<DeviceEventArgs> DeviceDisconnected;
        public event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;
        public event EventHandler ScanTimeoutElapsed;

        public bool IsScanning { get; private set; }
        public int ScanTimeout { get; set; } = 10000;
        public ScanMode ScanMode { get; set; }
        public IList<IDevice> ConnectedDevices { get { lock (_connected) return _connected.ToList(); } }

        /// <summary>Reports each controller in range, then waits out ScanTimeout and raises ScanTimeoutElapsed.
        /// Stopping or cancelling ends the scan quietly. The filters are not used by the apps (always null).</summary>
        public async Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            // None of serviceUuids, deviceFilter or allowDuplicatesKey is applied, so every
            // controller in range is reported once per scan, whereas Plugin.BLE filters by service
            // and by the filter function.
            var scan = _scan = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            IsScanning = true;
            var started = DateTime.UtcNow;
            try
            {
                foreach (var device in SimulatedRadio.InRange().ToList())
                {
                    await Task.Delay(50, scan.Token);
                    DeviceDiscovered?.Invoke(this, new DeviceEventArgs { Device = device });
                }
                var left = ScanTimeout - (int)(DateTime.UtcNow - started).TotalMilliseconds;
                if (left > 0) await Task.Delay(left, scan.Token);
                IsScanning = false;
                ScanTimeoutElapsed?.Invoke(this, System.EventArgs.Empty);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                if (_scan == scan) IsScanning = false;
            }
        }

        public Task StopScanningForDevicesAsync()
        {
            _scan?.Cancel();
            IsScanning = false;
            return Task.CompletedTask;
        }

        public async Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default(ConnectParameters), CancellationToken cancellationToken = default(CancellationToken))
        {
            var sim = (SimulatedDevice)device;
            await Task.Delay(100, cancellationToken);
            if (!SimulatedRadio.InRange().Contains(sim))
                throw new DeviceConnectionException("Device " + sim.Name + " is out of range");
            sim.Connect(this);
            lock (_connected) if (!_connected.Contains(sim)) _connected.Add(sim);
        }

        public async Task<IDevice> ConnectToKnownDeviceAsync(Guid deviceGuid, ConnectParameters connectParameters = default(ConnectParameters), CancellationToken cancellationToken = default(CancellationToken))
        {
            var sim = SimulatedRadio.InRange().FirstOrDefault(d => d.Id == deviceGuid);
            if (sim == null)
                throw new DeviceConnectionException("No device " + deviceGuid + " in range");
            await ConnectToDeviceAsync(sim, connectParameters, cancellationToken);
            return sim;
        }

        public async Task DisconnectDeviceAsync(IDevice device)
        {
            await Task.Delay(20);
            if (!Drop((SimulatedDevice)device)) return;
            DeviceDisconnected?.Invoke(this, new DeviceEventArgs { Device = device });
        }

        /// <summary>The link drops without the app asking (see SimulatedRadio.LoseConnection).</summary>
        public void Lose(SimulatedDevice device)
        {
            if (!Drop(device)) return;
            Console.WriteLine("[ble] connection lost: " + device.Name);
            DeviceConnectionLost?.Invoke(this, new DeviceErrorEventArgs { Device = device });
        }

        private bool Drop(SimulatedDevice device)
        {
            lock (_connected) _connected.Remove(device);
            if (device.State == DeviceState.Disconnected) return false;
            device.Disconnect();
            return true;
        }
    }

    public class SimulatedDevice : IDevice
    {
        private readonly DeviceData _data;
        private readonly List<IService> _services;

        internal SimulatedDevice(DeviceData data)
        {
            _data = data;
            AdvertisementRecords = data.Advertisement.Select(r => new AdvertisementRecord(r.Type, SimulatedRadio.Bytes(r.Hex, r.Text))).ToList();
            _services = data.Services.Select(s => (IService)new SimulatedService(this, s)).ToList();
        }

        public string Key => _data.Key;
        public Guid Id => _data.Id;
        public string Name => _data.Name;
        /// <summary>
        /// A fixed value from the data file, whereas a real device's RSSI is measured by the radio
        /// from what it receives.
        /// </summary>
        public int Rssi => _data.Rssi;
        /// <summary>
        /// The simulated device itself, not a platform Bluetooth object as with Plugin.BLE.
        /// </summary>
        public object NativeDevice => this;
        public DeviceState State { get; private set; }
        public IList<AdvertisementRecord> AdvertisementRecords { get; }
        public SimulatedAdapter Adapter { get; private set; }

        internal bool Matches(string what)
        {
            return string.Equals(what, Key, StringComparison.OrdinalIgnoreCase)
                || string.Equals(what, Name, StringComparison.OrdinalIgnoreCase)
                || (Guid.TryParse(what, out var id) && id == Id);
        }

        internal void Connect(SimulatedAdapter adapter)
        {
            Adapter = adapter;
            foreach (var c in Characteristics) c.Restart();
            State = DeviceState.Connected;
        }

        internal void Disconnect()
        {
            State = DeviceState.Disconnected;
            foreach (var c in Characteristics) c.Notifying = false;
        }

        internal IEnumerable<SimulatedCharacteristic> Characteristics
        {
            get { return _services.Cast<SimulatedService>().SelectMany(s => s.Characteristics); }
        }

        /// <summary>After a command: each notifying characteristic sends its status frame again.</summary>
        internal async void NotifyStatusAgain()
        {
            foreach (var c in Characteristics.Where(c => c.Notifying && c.HasFrames).ToList())
            {
                await Task.Delay(50);
                if (State == DeviceState.Connected) c.NotifyStatus();
            }
        }

        public Task<IList<IService>> GetServicesAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.FromResult<IList<IService>>(_services.ToList());
        }

        public Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.FromResult(_services.FirstOrDefault(s => s.Id == id));
        }

        public override string ToString() => Name;
    }

    public class SimulatedService : IService
    {
        private readonly ServiceData _data;

        internal SimulatedService(SimulatedDevice device, ServiceData data)
        {
            _data = data;
            Device = device;
            Characteristics = data.Characteristics.Select(c => new SimulatedCharacteristic(this, c)).ToList();
        }

        internal List<SimulatedCharacteristic> Characteristics { get; }
        public Guid Id => _data.Id;
        public string Name => _data.Name ?? "Unknown Service";
        /// <summary>
        /// Always true here, whereas Plugin.BLE reports the type the peripheral's GATT table gives
        /// the service.
        /// </summary>
        public bool IsPrimary => true;
        public IDevice Device { get; }

        public Task<IList<ICharacteristic>> GetCharacteristicsAsync()
        {
            return Task.FromResult<IList<ICharacteristic>>(Characteristics.Cast<ICharacteristic>().ToList());
        }

        public Task<ICharacteristic> GetCharacteristicAsync(Guid id)
        {
            return Task.FromResult<ICharacteristic>(Characteristics.FirstOrDefault(c => c.Id == id));
        }
    }

    public class SimulatedCharacteristic : ICharacteristic
    {
        private readonly CharacteristicData _data;
        private readonly SimulatedService _service;
        private int _frame;
        private byte _counter;

        internal SimulatedCharacteristic(SimulatedService service, CharacteristicData data)
        {
            _service = service;
            _data = data;
            Restart();
        }

        public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        public Guid Id => _data.Id;
        public string Uuid => Id.ToString();
        public string Name => _data.Name ?? "Unknown characteristic";
        public byte[] Value { get; private set; }
        public string StringValue => Encoding.UTF8.GetString(Value);
        public CharacteristicPropertyType Properties => _data.Properties;
        public CharacteristicWriteType WriteType => CharacteristicWriteType.Default;
        public bool CanRead => Properties.HasFlag(CharacteristicPropertyType.Read);
        public bool CanWrite => (Properties & (CharacteristicPropertyType.Write | CharacteristicPropertyType.WriteWithoutResponse)) != 0;
        public bool CanUpdate => (Properties & (CharacteristicPropertyType.Notify | CharacteristicPropertyType.Indicate)) != 0;
        public IService Service => _service;

        internal bool Notifying { get; set; }
        internal bool HasFrames => _data.Frames != null && _data.Frames.Count > 0;
        private SimulatedDevice Device => (SimulatedDevice)_service.Device;

        /// <summary>A new connection: back to the first frame (or the text value).</summary>
        internal void Restart()
        {
            _frame = 0;
            Notifying = false;
            Value = HasFrames ? SimulatedRadio.Bytes(_data.Frames[0], null) : SimulatedRadio.Bytes(null, _data.Text);
        }

        public async Task<byte[]> ReadAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            if (!CanRead)
                throw new CharacteristicReadException("Characteristic " + Uuid + " does not support read");
            await Task.Delay(20, cancellationToken);
            return Value;
        }

        public async Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The write goes through whatever Properties says, whereas Plugin.BLE throws when the
            // characteristic cannot be written.
            await Task.Delay(20, cancellationToken);
            var text = Encoding.UTF8.GetString(data);
            Console.WriteLine("[ble write] " + Device.Name + ": " + text);
            lock (SimulatedRadio.Writes)
                SimulatedRadio.Writes.Add(new BleWrite { Device = Device.Name, Characteristic = Id, Text = text });
            if (_data.Commands)
                Device.NotifyStatusAgain();
            else
                Value = data;
            return true;
        }

        /// <summary>Turns notifications on; the frames after the current one follow, one by one.</summary>
        public Task StartUpdatesAsync()
        {
            // Starts even when CanUpdate is false, whereas Plugin.BLE throws for a characteristic
            // without notify or indicate and turns notifications on by writing its client
            // configuration descriptor.
            Notifying = true;
            SendRemainingFrames();
            return Task.CompletedTask;
        }

        private async void SendRemainingFrames()
        {
            while (HasFrames && _frame < _data.Frames.Count - 1)
            {
                await Task.Delay(300);
                // Checked again after the wait: a reconnection may have started another sender meanwhile.
                if (!Notifying || _frame >= _data.Frames.Count - 1) return;
                _frame++;
                Notify(SimulatedRadio.Bytes(_data.Frames[_frame], null));
            }
        }

        /// <summary>The status (last) frame again, with its counter byte changed.</summary>
        internal void NotifyStatus()
        {
            var frame = SimulatedRadio.Bytes(_data.Frames[_data.Frames.Count - 1], null);
            if (_data.Counter is int at && at < frame.Length)
                frame[at] = ++_counter;
            _frame = _data.Frames.Count - 1;
            Notify(frame);
        }

        private void Notify(byte[] frame)
        {
            Value = frame;
            ValueUpdated?.Invoke(this, new CharacteristicUpdatedEventArgs());
        }

        public override string ToString() => Name;
    }
}
