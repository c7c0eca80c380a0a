/*
 * Holds one Wi-Fi device's name, IP and MAC address for data binding, raising a change
 * notification whenever one of them gets a new value, and shows the IsConnected flag as red or
 * green.
 */
using Newtonsoft.Json;
using Newtonsoft;
using Xamarin.Forms;


namespace Library_Wifi_Xamarin.ViewModels.Wifi
{
    public class DeviceWifiDetailViewModel : BaseViewModel
    {
        private string _name = "";
        /// <summary>
        /// Assigning an equal value raises no notification; the backing field starts as an empty
        /// string.
        /// </summary>
        public string Name { get { return _name; } set { if (value != _name) { _name = value; RaisePropertyChanged(() => Name); } } }

        private string _ipaddress = "" ;
        public string IpAddress { get {return _ipaddress; } set { if (value != _ipaddress) { _ipaddress = value; RaisePropertyChanged(() => IpAddress); } } }

        private string _macaddress = "";
        public string MacAddress { get { return _macaddress; } set { if (value != _macaddress) { _macaddress = value; RaisePropertyChanged(() => MacAddress); } } }

        public bool IsConnected;
        public Color ColorState { get { if (!IsConnected) { return Color.Red; } else if (IsConnected) { return Color.Green; } else { return Color.White; } } }

        public DeviceWifiDetailViewModel(string name, string ip , string mac)
        {
            // Assigning through the properties means an empty-string argument raises no
            // notification.
            Name = name;
            IpAddress = ip;
            MacAddress = mac;
        }

        public void Update() {

        }
    }


}
