using System;

using Xamarin.Forms;
using MvvmCross.Core.ViewModels;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.ViewModels.BLE;
using MvvmCross.Forms.Presenter.Core;

namespace Library_Wifi_Xamarin.Components
{
    public partial class PickerCustom : Picker
    {
        public string Mode { get; set; }
        public string Position { get; set; }

        /// <summary>
        /// Throws an invalid cast if the binding context is another type, since a plain cast is
        /// used.
        /// </summary>
        public DeviceBleListViewModel DeviceListVM
        {
            get
            {
                return (DeviceBleListViewModel)BindingContext;
            }
        }

        //Init picker view
        public PickerCustom()
        {
            VerticalOptions = LayoutOptions.Center;
            // Throws if the application resources lack this style key.
            Style = (Style)Application.Current.Resources["zallazoPickerStyle"];
            SelectedIndexChanged += picker_selecteditem;
            WidthRequest = 80;
            BackgroundColor = Color.Transparent;
        }

        //Send order when item is selected
        //Send mode and id of selected item
        protected virtual async void picker_selecteditem(object sender, EventArgs e)
        {
            // Writes only once the picker has its binding context; the write goes through the Wi-Fi/BLE router.
            var deviceListVM = DeviceListVM;
            if (deviceListVM != null)
                await MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO(Mode, "[" + Position + "," + ((Picker)sender).SelectedIndex.ToString() + "]");
        }
    }
}
