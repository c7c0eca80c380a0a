/*
 * Debounces the slider and, once it has been still for 300 ms, sends its rounded value to the
 * device through the main page's Wi-Fi view model. Each change starts a one-shot timer and bumps
 * callNumber, and only the timer that brings that count back to zero writes. old_value and
 * new_value hold the last two values written, and a settled value equal to either is skipped.
 */
using System;
using Library_Wifi_Xamarin.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{

    public partial class SliderCustom : Slider
    {
        /// <summary>
        /// Number of timers started but not yet fired; zero means the slider has settled.
        /// </summary>
        private int callNumber;

        /// <summary>
        /// Value written before the latest one; starts at 0.
        /// </summary>
        private double old_value;
        /// <summary>
        /// Latest value written; starts at 0.
        /// </summary>
        private double new_value;

        /// <summary>
        /// Passed unchanged as the first argument of WriteToDeviceZALLAZO and logged after each
        /// settled change.
        /// </summary>
        public string Mode { get; set; }

        public SliderCustom()
        {
            string MethodName = "SliderCustom";
            
            InitializeComponent();

            WidthRequest = 220;

            ValueChanged += (sender, e) =>
            {
                // Rounds half away from zero, so 2.5 becomes 3 and 2.4 becomes 2.
                var value = Math.Round(((Slider)sender).Value, MidpointRounding.AwayFromZero);

                // Values that round to zero or below start no timer, so they are never written.
                if (value > 0)
                {
                    callNumber++;

                    Device.StartTimer(TimeSpan.FromMilliseconds(300), () =>
                    {
                        // Dragging through 10, 11 and 12 within 300 ms starts three timers. The
                        // first two leave the count at 2 and then 1, and only the third reaches 0
                        // and writes 12.
                        callNumber--;
                        if (callNumber == 0)
                        {
                            // Going 5, then 6, then back to 5 leaves old_value at 5, so the return
                            // to 5 is skipped.
                            if (new_value != value && old_value != value)
                            {
                                if (MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.MF_ELYS_is_REG
                                || MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.display_ph_setpoint
                                || MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS_is_REG
                                || MainWifiController.BleController.DeviceBleListVM.Characteristic1.display_ph_setpoint)
                                {
                                    MainWifiController.MainPage.AllowOneWrite();
                                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "AllowOneWrite");
                                }
                                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "WriteToDeviceZALLAZO");

                                MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO(Mode, value.ToString());

                                // Shifts the two-value history only after a write.
                                old_value = new_value;
                                new_value = value;
                            }
                            else
                            {
                                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "WriteToDeviceZALLAZO SKIPPED");
                            }

                            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Mode", Mode);
                            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "old_value", old_value);
                            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "new_value", new_value);
                            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "value", value);
                        }

                        // Returning false stops the timer after this single run.
                        return false;
                    });
                }
            };
        }

    }


}
