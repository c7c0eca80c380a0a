/*
 * Exposes the backgroundStayConnected setting as a property stored in ConfigurationController
 * under the same key, read with false as the fallback.
 */
using Library_Wifi_Xamarin.Controllers;
using Plugin.BLE.Abstractions.Contracts;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.ViewModels
{
    public class VelviriaSettingsViewModel : MvxNotifyViewModel
    {
        public bool backgroundStayConnected
        {
            get => (bool)ConfigurationController.GetProperties("backgroundStayConnected", false);
            set => ConfigurationController.SetProperties("backgroundStayConnected", value);
        }
    }
}
