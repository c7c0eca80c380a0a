/*
 * Picker that sends an on/off pair to the Wi-Fi device whenever a selection changes, using the
 * Mode key and both linked pickers' indexes.
 */
using System;
using System.Net.NetworkInformation;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Library_Wifi_Xamarin.Controllers;

namespace Library_Wifi_Xamarin.Components
{
    public partial class PickerTimeSpanWithHyphens : PickerCustom
    {
        public PickerCustom PickerOn
        {
            get;
            set;
        }

        public PickerCustom PickerOff
        {
            get;
            set;
        }

        public PickerTimeSpanWithHyphens()
        {
            InitializeComponent();
        }

        protected override async void picker_selecteditem(object sender, EventArgs e)
        {

            // Nothing is sent until PickerOn and PickerOff are both set and both have a selection.
            if (PickerOn != null && PickerOff != null && PickerOn.SelectedIndex >= 0 && PickerOff.SelectedIndex >= 0)
            {
                // si le curseur du début correspond à l'arrêt, on remplace la valeur par 255
                if (((Picker)sender).SelectedIndex == 48)
                {
                    await MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO(Mode,
                                                               "[" + 255 + "," + PickerOff.SelectedIndex.ToString() + "]");
                }
                else
                {
                    await MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO(Mode,
                                                                       "[" + PickerOn.SelectedIndex.ToString() + "," + PickerOff.SelectedIndex.ToString() + "]");
                }


            }
        }
    }
}
