/*
 * Holds the Wi-Fi connection state and the device list view model, and checks network connectivity
 * through the Connectivity plugin once, at construction.
 */
using Library_Wifi_Xamarin.ViewModels.Wifi;
using Plugin.Connectivity;

namespace Library_Wifi_Xamarin.Controller
{
    public class WifiController
    {

        public DeviceWifiDetailViewModel ConnectedDevice { get; set; }
        public DeviceWifiListViewModel DeviceWifiListVM { get; set; }
        public bool State = false;

        public WifiController()
        {
            DoIHaveInternet();
        }

        /// <summary>
        /// Reports true when the plugin is unsupported; otherwise it stores IsConnected in State
        /// and disposes the plugin instance afterwards.
        /// </summary>
        public  bool DoIHaveInternet()
        {
            if (!CrossConnectivity.IsSupported)
            {
                State = true;
                return State;
            }

            var status = CrossConnectivity.Current;

            try
            {
                State = status.IsConnected;
                return State;
            }
            finally
            {
                CrossConnectivity.Dispose();
            }
        }

        public bool has_scanned { get; set; }
    }
}
