/*
 * Wraps a byte array supplied at construction so it can be handed around as a Plugin.BLE
 * ICharacteristic, with Value returning that array. Identity, name and text members return fixed
 * values that never depend on the data, so instances differ only by the array they hold.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Exceptions;

using Library_Wifi_Xamarin.Controllers;

namespace Library_Wifi_Xamarin.Models
{
    /// <summary>
    /// Represents a characteristic of a service.
    /// </summary>
    public class CharacteristicZALLAZO : ICharacteristic
    {

        /// <summary>
        /// Holds the exact array passed to the constructor, with no copy, so changes the caller
        /// later makes to that array show through Value.
        /// </summary>
        private byte[] _data;

        /// <summary>
        /// Stores data as given, with no null or length check; a null argument makes Value return
        /// null.
        /// </summary>
        public CharacteristicZALLAZO(byte[] data)
        {
            _data = data;
        }

        public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;
        
        public byte[] Value
        {
            get { return _data; }
        }
        /// <summary>
        /// Each capability flag is a constant false and does not depend on the stored data.
        /// </summary>
        public bool CanRead { get { return false; } }

        public bool CanUpdate {  get { return false; } }
        public bool CanWrite {  get { return false; } }
        /// <summary>
        /// new Guid() yields the default Guid, so every instance reports the same Id regardless of
        /// its data.
        /// </summary>
        public Guid Id { get { return new Guid(); } }
        public string Name { get { return ""; } }

        /// <summary>
        /// Properties is fixed to Indicate for every instance.
        /// </summary>
        public CharacteristicPropertyType Properties { get { return  CharacteristicPropertyType.Indicate; } }

        /// <summary>
        /// StringValue is always empty and is not derived from Value; callers wanting the content
        /// must read the byte array.
        /// </summary>
        public string StringValue { get { return ""; } }

        public string Uuid { get { return ""; } }

        public CharacteristicWriteType WriteType
        {
            get
            {
                return CharacteristicWriteType.Default;
            }
            // The setter discards the assigned value, so the getter keeps returning Default after
            // any assignment.
            set
            {
            }
        }

        public Task<IDescriptor> GetDescriptorAsync(Guid id) { return null; }
        public Task<IList<IDescriptor>> GetDescriptorsAsync() { return null; }

        public IService Service { get { return null; } }

        public Task<byte[]> ReadAsync() { return null; }

        public Task StartUpdatesAsync() { return null; }

        public Task StopUpdatesAsync() { return null; }

        public Task<bool> WriteAsync(byte[] data){ return null; }

        public Task<byte[]> ReadAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            string d = "ReadAsync";
            DebugController.PrintToConsole(GetType().Name, d, "EXCEP", "NotImplementedException");
            throw new System.NotImplementedException();
        }

        public Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default(CancellationToken))
        {
            string d = "WriteAsync";
            DebugController.PrintToConsole(GetType().Name, d, "EXCEP", "NotImplementedException");
            throw new System.NotImplementedException();
        }

        public Task<IList<IDescriptor>> GetDescriptorsAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            string d = "GetDescriptorsAsync";
            DebugController.PrintToConsole(GetType().Name, d, "EXCEP", "NotImplementedException");
            throw new System.NotImplementedException();
        }

        public Task<IDescriptor> GetDescriptorAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken))
        {
            string d = "GetDescriptorAsync 2";
            DebugController.PrintToConsole(GetType().Name, d, "EXCEP", "NotImplementedException");
            throw new System.NotImplementedException();
        }
    }
}
