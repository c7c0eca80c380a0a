/*
 * Wraps a raw byte array in Plugin.BLE's ICharacteristic interface so that it can be passed where
 * a characteristic is expected. Only Value carries data. Every flag, identifier and string member
 * returns a fixed default, and every async member returns null instead of a task. Callers should
 * read Value and should not await those methods.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;

namespace Library_BLE_Xamarin.Models
{
    public class CharacteristicZALLAZO : ICharacteristic
    {
        /// <summary>
        /// Keeps the caller's array reference, so later changes to that array show through Value.
        /// </summary>
        private byte[] _data;
        public CharacteristicZALLAZO(byte[] data)
        {
            _data = data;
        }

        /// <summary>
        /// Nothing in this class raises this event.
        /// </summary>
        public event EventHandler<Plugin.BLE.Abstractions.EventArgs.CharacteristicUpdatedEventArgs> ValueUpdated;

        public byte[] Value
        {
            get
            {
                return _data;
            }
        }

        /// <summary>
        /// CanRead, CanUpdate and CanWrite all return false, so code that checks these flags will
        /// not try to read, subscribe or write.
        /// </summary>
        public bool CanRead
        {
            get
            {
                return false;
            }
        }

        public bool CanUpdate
        {
            get
            {
                return false;
            }
        }

        public bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public Guid Id
        {
            get
            {
                // new Guid() is Guid.Empty, so every instance reports the same Id.
                return new Guid();
            }
        }

        public string Name
        {
            get
            {
                return "";
            }
        }

        public CharacteristicPropertyType Properties
        {
            get
            {
                return CharacteristicPropertyType.Indicate;
            }
        }

        public string StringValue
        {
            get
            {
                // Empty even when Value holds bytes; the data is only available through Value.
                return "";
            }
        }

        public string Uuid
        {
            get
            {
                return "";
            }
        }

        public CharacteristicWriteType WriteType
        {
            get
            {
                return CharacteristicWriteType.Default;
            }

            // Assignments are discarded; the getter always returns Default.
            set
            {
            }
        }

        public IService Service
        {
            get
            {
                // The wrapper belongs to no service, so callers must not dereference this.
                return null;
            }
        }

        /// <summary>
        /// Descriptor lookups return null rather than an empty task or list.
        /// </summary>
        public Task<IDescriptor> GetDescriptorAsync(Guid id)
        {
            return null;
        }

        public Task<IList<IDescriptor>> GetDescriptorsAsync()
        {
            return null;
        }

        public Task<byte[]> ReadAsync()
        {
            return null;
        }

        public Task StartUpdatesAsync()
        {
            return null;
        }

        public Task StopUpdatesAsync()
        {
            return null;
        }

        public Task<bool> WriteAsync(byte[] data)
        {
            return null;
        }

        public Task<byte[]> ReadAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return null;
        }

        public Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default(CancellationToken))
        {
            return null;
        }

        public Task<IList<IDescriptor>> GetDescriptorsAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return null;
        }

        public Task<IDescriptor> GetDescriptorAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return null;
        }
    }
}
