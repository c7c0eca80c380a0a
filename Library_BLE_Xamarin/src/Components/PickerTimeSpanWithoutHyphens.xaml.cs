/*
 * Reacts to a selection change by sending the selected indexes of two linked pickers to the device
 * through DeviceListVM, passing along this picker's Mode.
 */
using System;
using System.Net.NetworkInformation;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_BLE_Xamarin.Components
{
    public partial class PickerTimeSpanWithoutHyphens : PickerCustom
    {

        /// <summary>
        /// Must be assigned from outside; while it or PickerOff is null, selecting sends nothing.
        /// </summary>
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

        public PickerTimeSpanWithoutHyphens()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Because the handler is async void, whatever raised the event does not wait for the write
        /// to finish.
        /// </summary>
        protected override async void picker_selecteditem(object sender, EventArgs e)
        {
            // Sends the start and end indexes as "[on,off]", for example "[12,20]", and only once
            // both pickers have a selection.
            if (DeviceListVM != null && PickerOn != null && PickerOff != null && PickerOn.SelectedIndex >= 0 && PickerOff.SelectedIndex >= 0)
            {
                await DeviceListVM?.WriteToDeviceZALLAZO(Mode,
                                                                   "[" + PickerOn.SelectedIndex.ToString() + "," + PickerOff.SelectedIndex.ToString() + "]");
            }

        }
    }
}
