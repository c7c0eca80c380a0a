/*
 * Slider that writes its rounded value to the device list view model only once movement pauses.
 * Each change that rounds above zero raises a shared counter and starts a one-shot 300 ms timer.
 * Each timer lowers the counter, and only the timer that brings it back to zero writes Mode and
 * its own value. A burst of changes therefore sends one write, carrying the last value.
 */
using System;
using Library_BLE_Xamarin.Controllers;
using Library_BLE_Xamarin.ViewModels.BLE;
using Xamarin.Forms;
using MvvmCross.Forms.Presenter.Core;
using Library_BLE_Xamarin.Models;


namespace Library_BLE_Xamarin.Components
{
    public partial class SliderCustom : Slider
    {
        /// <summary>
        /// Reads the binding context as the device list view model; it is null until a binding
        /// context is set, and then no write is sent.
        /// </summary>
        public DeviceListViewModel DeviceListVM
        {
            get
            {
                return (DeviceListViewModel)BindingContext;
            }
        }

        /// <summary>
        /// Number of timers still pending; it is zero only when no change happened in the last 300
        /// ms.
        /// </summary>
        int callNumber = 0;
        public String Mode { get; set; }

        public SliderCustom()
        {
            InitializeComponent();
            WidthRequest = 220;
           
            ValueChanged += (sender, e) =>
            {
                // Rounds half away from zero, so 2.5 becomes 3; values below 0.5 round to 0 and
                // are never sent.
                double latestValue = Math.Round(((Slider)sender).Value, MidpointRounding.AwayFromZero);
                if (latestValue > 0)
                {
                    callNumber++;

                    Device.StartTimer(TimeSpan.FromMilliseconds(
                       300), () =>
                       {
                           callNumber--;

                           // Example: changes to 2.6, 2.9 and 3.0 within 300 ms push the counter
                           // to 3. The first two timers drop it to 2 and then 1 and send nothing.
                           // The last timer reaches 0 and sends "3".
                           if (callNumber == 0)
                           {
                               DeviceListVM?.WriteToDeviceZALLAZO(Mode, latestValue + "");
                           }
                           // Returning false stops the timer after this single run.
                           return false;
                       });
                }
            };
        }
    }
}
