/*
 * Wraps one BLE device for display. Identity, signal strength, name and connection state are read
 * live from the device on every get, and ColorState maps the state to a colour. The getters have
 * no backing fields, so nothing notifies on its own; a caller must call Update after the device
 * changes so that bindings re-read the values.
 */
using System;
using Plugin.BLE.Abstractions.Contracts;
using Library_BLE_Xamarin.ViewModels;
using MvvmCross.Core.ViewModels;
using Xamarin.Forms;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
    public class DeviceDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Set once in the constructor and never null-checked. Every derived getter dereferences
        /// it, so a null device fails on its first read.
        /// </summary>
        public IDevice Device { get; }
        public Guid Id { get { return Device.Id; } } // Identifiant du device
        public bool IsConnected { get { return Device.State == Plugin.BLE.Abstractions.DeviceState.Connected; } } // Status du device
        
        public int Rssi { get { return Device.Rssi;  } } // Received signal strength
        public string Name { get { return Device.Name; } } // Name of the device
        public string NameFromGAP { get; set; }
        public string State { get { return Device.State.ToString(); } }
        /// <summary>
        /// Matches on the state's enum name: "Disconnected" gives red, "Connected" gives green, and
        /// any other state gives white.
        /// </summary>
        public Color ColorState
        {
            get
            {
                if (State == "Disconnected")
                {
                    return Color.Red;
                }
                else if (State == "Connected")
                {
                    return Color.Green;
                }
                else
                {
                    return Color.White;
                }
            }
        }

        public DeviceDetailViewModel(IDevice device)
        {
            Device = device;

            // Captures the name at construction only. Update does not raise it, so it keeps this
            // value even if Device.Name changes later.
            NameFromGAP = Name;
        }

        public void Update()
        {
            RaisePropertyChanged(nameof(Id));
            RaisePropertyChanged(nameof(Rssi));
            RaisePropertyChanged(nameof(Name));
            RaisePropertyChanged(nameof(State));
            RaisePropertyChanged(nameof(IsConnected));
            RaisePropertyChanged(nameof(Name));
            RaisePropertyChanged(nameof(State));
            // ColorState must be raised here too, because it is derived from State and has no
            // notification of its own.
            RaisePropertyChanged(nameof(ColorState));
        }


    }
}
