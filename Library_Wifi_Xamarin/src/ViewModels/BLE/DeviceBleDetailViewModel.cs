/*
 * Wraps one BLE device for data binding, with most properties read straight from the device on
 * each get. The values change on the device without notice, so the view only refreshes when the
 * owner calls Update. NameFromGAP is the one stored value besides the device itself.
 */
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;

using Xamarin.Forms;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    public class DeviceBleDetailViewModel : BaseViewModel
    {
        public IDevice Device { get; }
        /// <summary>
        /// These getters go to Device each time and hold no copy, so a bound view shows stale
        /// values until Update raises notifications for them.
        /// </summary>
        public System.Guid Id { get { return Device.Id; } }
        public bool IsConnected => Device.State == DeviceState.Connected;
        public int Rssi { get { return Device.Rssi; } }
        public string Name { get { return Device.Name; } }
        /// <summary>
        /// Set once from the device name in the constructor and after that only through the setter;
        /// Update raises no notification for it, so a later device name change is not reflected
        /// here.
        /// </summary>
        public string NameFromGAP { get; set; }
        public string State
        {
            get
            {
                return Device.State.ToString();
            }
        }
        public Color ColorState
        {
            get
            {
                // Compares the enum's name text, so only these two states get a colour; any other
                // state, such as connecting, falls through to white.
                if(State=="Disconnected")
                {
                    return Color.Red;
                }
                else if(State=="Connected")
                {
                    return Color.Green;
                }
                else
                {
                    return Color.White;
                }
            }
        }

        public DeviceBleDetailViewModel(IDevice device)
        {
            Device = device;

            NameFromGAP = Name;
        }

        public void Update()
        {
            RaisePropertyChanged("Id");
            RaisePropertyChanged("Rssi");
            RaisePropertyChanged("Name");
            RaisePropertyChanged("State");
            RaisePropertyChanged("IsConnected");
            RaisePropertyChanged("Name");
            RaisePropertyChanged("State");
            // ColorState and IsConnected are computed from the device state, so they need their
            // own notifications for bindings to refresh with State.
            RaisePropertyChanged("ColorState");
        }
    }
}
