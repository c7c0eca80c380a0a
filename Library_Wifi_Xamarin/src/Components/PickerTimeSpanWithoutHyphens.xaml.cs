/*
 * Writes the selections of two linked pickers to the device. When the handler runs, it checks that
 * PickerOn and PickerOff are both set and that each has a non-negative selected index. It then
 * sends their two indices, with the inherited Mode, through the main page's device list view
 * model. The owner must assign both properties before a selection can trigger the handler;
 * otherwise only error lines reach the console and nothing is written.
 */
using System;
using Library_Wifi_Xamarin.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    public partial class PickerTimeSpanWithoutHyphens : PickerCustom
    {
        public PickerTimeSpanWithoutHyphens()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives the first index of the written pair. It must be assigned before the handler runs,
        /// or the handler logs an error and writes nothing.
        /// </summary>
        public PickerCustom PickerOn { set; get; }

        /// <summary>
        /// Gives the second index of the written pair, with the same assignment requirement as
        /// PickerOn.
        /// </summary>
        public PickerCustom PickerOff { set; get; }

        /// <summary>
        /// Because this handler is async void, an exception from the awaited write cannot be caught
        /// by whoever raised the event.
        /// </summary>
        protected async override void picker_selecteditem(object sender, EventArgs e)
        {

            // Errors DEBUG ***********************
            string TagM = "picker_selecteditem 3";
            DebugController.PrintToConsole(this.GetType().Name, TagM, "INFOS", "picker_selecteditem", "TEST 3");
            // The checks run in a fixed order: PickerOn set, PickerOff set, PickerOn index,
            // PickerOff index. Only the first failure is logged, with its value, and the handler
            // then returns without writing.
            if (PickerOn != null)
            {
                if (PickerOff != null)
                {
                    // A negative index means that picker has no selection, so no pair can be
                    // formed yet.
                    if (PickerOn.SelectedIndex >= 0)
                    {
                        if (PickerOff.SelectedIndex >= 0)
                        {

                            // ***********************
                            // METHODE
                            DebugController.PrintToConsole(this.GetType().Name, TagM, "INFOS", "WriteToDeviceZALLAZO");
                            // The payload is both indices in brackets; for example, indices 2 and
                            // 5 give "[2,5]". This picker's own selection is not sent; it only
                            // contributes Mode.
                            await MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO(Mode, "[" + PickerOn.SelectedIndex + "," + PickerOff.SelectedIndex + "]");

                        }
                        else
                        {
                            DebugController.PrintToConsole(this.GetType().Name, TagM, "ERROR", "Condition failed : PickerOff.SelectedIndex >= 0");
                            DebugController.PrintToConsole(this.GetType().Name, TagM, "ERROR", "PickerOff.SelectedIndex", PickerOff.SelectedIndex);
                        }
                    }
                    else
                    {
                        DebugController.PrintToConsole(this.GetType().Name, TagM, "ERROR", "Condition failed : PickerOn.SelectedIndex >= 0");
                        DebugController.PrintToConsole(this.GetType().Name, TagM, "ERROR", "PickerOn.SelectedIndex", PickerOn.SelectedIndex);
                    }
                }
                else
                {
                    DebugController.PrintToConsole(this.GetType().Name, TagM, "ERROR", "Condition failed : PickerOff != null");
                    DebugController.PrintToConsole(this.GetType().Name, TagM, "ERROR", "PickerOff", PickerOff);
                }
            }
            else
            {
                DebugController.PrintToConsole(this.GetType().Name, TagM, "ERROR", "Condition failed : PickerOn != null");
                DebugController.PrintToConsole(this.GetType().Name, TagM, "ERROR", "PickerOn", PickerOn);
            }
        }
    }
}
