/*
 * A ListView that hands the row the user selects to the Wi-Fi device list view model held in its
 * binding context, logging each step through DebugController.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.ViewModels.Wifi;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    public partial class WifiEquipmentPicker : ListView
    {
        /// <summary>
        /// BindingContext is cast again on every access, so a context of another type throws here
        /// rather than when it is assigned.
        /// </summary>
        protected Library_Wifi_Xamarin.ViewModels.MvxNotifyViewModel bindingContext => (Library_Wifi_Xamarin.ViewModels.MvxNotifyViewModel)BindingContext;

        public WifiEquipmentPicker()
        {
            var _mn = "WifiEquipmentPicker";
            DebugController.PrintToConsole(this.GetType().Name, _mn, "INFOS", "WifiEquipmentPicker BEGIN");
            InitializeComponent();
            DebugController.PrintToConsole(this.GetType().Name, _mn, "INFOS", "InitializeComponent()");
            // ItemSelected also fires when the selection is cleared, which reaches the null branch
            // of connectWifi.
            this.ItemSelected +=
                (sender, e) =>
                {
                    connectWifi();
                };
            DebugController.PrintToConsole(this.GetType().Name, _mn, "INFOS", "connectWifi()");
            DebugController.PrintToConsole(this.GetType().Name, _mn, "INFOS", "WifiEquipmentPicker END");
        }

        void connectWifi()
        {
            var _mn = "connectWifi";
            DebugController.PrintToConsole(this.GetType().Name, _mn, "INFOS", "connectWifi BEGIN");
            DebugController.PrintToConsole(this.GetType().Name, _mn, "INFOS", "SelectedItem", SelectedItem);
            if (this.SelectedItem != null)
            {
                // Every list item must be a DeviceWifiDetailViewModel, and DeviceWifiListVM must
                // be set, or this line throws.
                bindingContext.DeviceWifiListVM.HandleSelectedDevice((DeviceWifiDetailViewModel)this.SelectedItem);
                DebugController.PrintToConsole(this.GetType().Name, _mn, "INFOS", "SelectedItem", SelectedItem);
            }
            else
            {
                DebugController.PrintToConsole(this.GetType().Name, _mn, "ERROR", "SelectedItem is null");
            }
            DebugController.PrintToConsole(this.GetType().Name, _mn, "INFOS", "connectWifi END");
        }
    }
}
