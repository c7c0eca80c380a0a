// Stands in for Plugin.BLE 1.x's abstractions (Plugin.BLE.Abstractions.dll): the types and members
// the apps call, written from their callers. The simulated radio in SimulatedRadio.cs implements them.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions
{
    /// <summary>One AD structure of an advertisement: its type and its payload.</summary>
    public class AdvertisementRecord
    {
        public AdvertisementRecord(AdvertisementRecordType type, byte[] data)
        {
            Type = type;
            Data = data;
        }

        public AdvertisementRecordType Type { get; }
        public byte[] Data { get; }
    }

    /// <summary>AD type codes (Bluetooth assigned numbers) the simulated controllers advertise.</summary>
    public enum AdvertisementRecordType
    {
        Flags = 0x01,
        UuidsComplete128Bit = 0x07,
        CompleteLocalName = 0x09,
    }

    /// <summary>GATT characteristic property bits (Bluetooth core spec).</summary>
    [Flags]
    public enum CharacteristicPropertyType
    {
        Read = 0x02,
        WriteWithoutResponse = 0x04,
        Write = 0x08,
        Notify = 0x10,
        Indicate = 0x20,
    }

    public enum CharacteristicWriteType
    {
        /// <summary>
        /// Only Default here, whereas Plugin.BLE also has WithResponse and WithoutResponse.
        /// </summary>
        Default,
    }

    public enum DeviceState
    {
        Disconnected,
        Connected,
    }

    /// <summary>How to connect (Android auto-connect, force the LE transport); a simulated link needs neither.</summary>
    public struct ConnectParameters
    {
        /// <summary>
        /// Both arguments are dropped here, whereas Plugin.BLE's ConnectParameters keeps them as
        /// AutoConnect and ForceBleTransport.
        /// </summary>
        public ConnectParameters(bool autoConnect = false, bool forceBleTransport = false)
        {
        }
    }
}

namespace Plugin.BLE.Abstractions.Contracts
{
    public enum BluetoothState
    {
        Unknown,
        Unavailable,
        Unauthorized,
        TurningOn,
        On,
        TurningOff,
        Off,
    }

    public enum ScanMode
    {
        Balanced,
    }

    /// <summary>The phone's Bluetooth radio.</summary>
    public interface IBluetoothLE
    {
        event EventHandler<BluetoothStateChangedArgs> StateChanged;
        BluetoothState State { get; }
        bool IsOn { get; }
    }

    /// <summary>Scans for and connects to peripherals.</summary>
    public interface IAdapter
    {
        event EventHandler<DeviceEventArgs> DeviceDiscovered;
        event EventHandler<DeviceEventArgs> DeviceDisconnected;
        event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;
        event EventHandler ScanTimeoutElapsed;

        bool IsScanning { get; }
        int ScanTimeout { get; set; }
        ScanMode ScanMode { get; set; }
        IList<IDevice> ConnectedDevices { get; }

        Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false, CancellationToken cancellationToken = default(CancellationToken));
        Task StopScanningForDevicesAsync();
        Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default(ConnectParameters), CancellationToken cancellationToken = default(CancellationToken));
        Task<IDevice> ConnectToKnownDeviceAsync(Guid deviceGuid, ConnectParameters connectParameters = default(ConnectParameters), CancellationToken cancellationToken = default(CancellationToken));
        Task DisconnectDeviceAsync(IDevice device);
    }

    public interface IDevice
    {
        Guid Id { get; }
        string Name { get; }
        int Rssi { get; }
        object NativeDevice { get; }
        DeviceState State { get; }
        IList<AdvertisementRecord> AdvertisementRecords { get; }

        Task<IList<IService>> GetServicesAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken));
    }

    public interface IService
    {
        Guid Id { get; }
        string Name { get; }
        bool IsPrimary { get; }
        IDevice Device { get; }

        Task<IList<ICharacteristic>> GetCharacteristicsAsync();
        Task<ICharacteristic> GetCharacteristicAsync(Guid id);
    }

    /// <summary>
    /// Only members that Library_Wifi_Xamarin's CharacteristicZALLAZO (which implements this) defines.
    /// </summary>
    public interface ICharacteristic
    {
        event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        Guid Id { get; }
        string Uuid { get; }
        string Name { get; }
        byte[] Value { get; }
        string StringValue { get; }
        CharacteristicPropertyType Properties { get; }
        CharacteristicWriteType WriteType { get; }
        bool CanRead { get; }
        bool CanWrite { get; }
        bool CanUpdate { get; }
        IService Service { get; }

        Task<byte[]> ReadAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default(CancellationToken));
        Task StartUpdatesAsync();
    }

    /// <summary>Named by CharacteristicZALLAZO's descriptor methods only.</summary>
    public interface IDescriptor
    {
    }
}

namespace Plugin.BLE.Abstractions.EventArgs
{
    using Plugin.BLE.Abstractions.Contracts;

    /// <summary>
    /// Empty here, whereas Plugin.BLE's version carries the radio's OldState and NewState.
    /// </summary>
    public class BluetoothStateChangedArgs : System.EventArgs
    {
    }

    /// <summary>
    /// Empty here, whereas Plugin.BLE's version names the Characteristic whose value changed, so in
    /// this stub only the sender identifies it.
    /// </summary>
    public class CharacteristicUpdatedEventArgs : System.EventArgs
    {
    }

    public class DeviceEventArgs : System.EventArgs
    {
        public IDevice Device;
    }

    /// <summary>
    /// Adds no ErrorMessage here, unlike Plugin.BLE's DeviceErrorEventArgs.
    /// </summary>
    public class DeviceErrorEventArgs : DeviceEventArgs
    {
    }
}

namespace Plugin.BLE.Abstractions.Exceptions
{
    public class DeviceConnectionException : Exception
    {
        public DeviceConnectionException(string message) : base(message) { }
    }

    public class CharacteristicReadException : Exception
    {
        public CharacteristicReadException(string message) : base(message) { }
    }
}

namespace Plugin.BLE.Abstractions.Extensions
{
    public static class ByteArrayExtensions
    {
        /// <summary>Upper-case hex bytes joined by '-', e.g. "0A-02-00".</summary>
        public static string ToHexString(this byte[] bytes)
        {
            return bytes == null ? "" : BitConverter.ToString(bytes);
        }
    }
}
