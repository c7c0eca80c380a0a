/*
 * Forwards each row the user picks in this list to the bound view model's
 * DeviceBleListVM.HandleSelectedDevice, which receives the row as a DeviceBleDetailViewModel.
 */
using System;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.ViewModels;
using Library_Wifi_Xamarin.ViewModels.BLE;
using Xamarin.Forms;
namespace Library_Wifi_Xamarin.Components
{
    public partial class BleEquipmentPicker : ListView
    {
        
        /// <summary>
        /// Casts BindingContext again on every read, so a context of another type throws
        /// InvalidCastException.
        /// </summary>
        protected Library_Wifi_Xamarin.ViewModels.MvxNotifyViewModel bindingContext
        {
            get
            {
                return ((Library_Wifi_Xamarin.ViewModels.MvxNotifyViewModel)(this.BindingContext));
            }
        }

    
        public BleEquipmentPicker()
        {
            var methodName = "BleEquipmentPicker";
            this.InitializeComponent();
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "InitializeComponent");
            // Clearing the selection also raises ItemSelected, so connectBle must tolerate a null
            // SelectedItem.
            this.ItemSelected += (sender, e) => { this.connectBle(); };
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "connectBle");
        }

        private async void connectBle()
        {
            if (this.SelectedItem is null) { return; }
            // Rows must be DeviceBleDetailViewModel instances or this cast throws.
            await this.bindingContext.DeviceBleListVM.HandleSelectedDevice((DeviceBleDetailViewModel)this.SelectedItem);
        }
    }
}
