using System.Threading.Tasks;
using Library_Wifi_Xamarin.ViewModels.Wifi;

namespace Library_Wifi_Xamarin.DependencyServices
{
    /// <summary>
    /// Platform UDP discovery and TCP link to the Wi-Fi controller, fetched by TcpUdpController.
    /// </summary>
    public interface ITcpUdp
    {
        void SendBroadcastUDP(string message);
        void StopListenUDP();
        void StartListenUDP();
        Task<bool> ConnectTCP(DeviceWifiDetailViewModel device);
        Task<bool> DisconnectTCP();
        void WriteTCP(string message);
        string GetCurrentWifiSsid();
    }
}
