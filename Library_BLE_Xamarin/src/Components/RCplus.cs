/*
 * Grid that wires tap gestures on its child views to device writes and visibility toggles. The
 * binding context must be a DeviceListViewModel, and each device tap sends a key and value string
 * through its WriteToDeviceZALLAZO. Colors go under the key held in mode_color. Brightness and
 * speed go under "c4" as a two-element bracketed list whose first number is 4 or 6. Visibility
 * taps change only the views given, without touching the device.
 */
using System;
#region
using Library_BLE_Xamarin.ViewModels;
using Xamarin.Forms;
using Library_BLE_Xamarin.ViewModels.BLE;

#endregion

namespace Library_BLE_Xamarin.Components
{
    public class RCplus : Grid
    {
        /// <summary>
        /// Key for color and power writes; it is read at tap time, so it has to be set before those
        /// taps fire.
        /// </summary>
        public string mode_color { get; set; }

        readonly string m2b_conf4 = "c4";

        /// <summary>
        /// Cast on each read, so a context of another type throws when a tap handler runs.
        /// </summary>
        public DeviceListViewModel DeviceListVM => (DeviceListViewModel)BindingContext;

        public void CreateEventChangeColor(View icon, string color)
        {
            var tapGestureRecognizer = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };

            tapGestureRecognizer.Tapped += async (sender, args) =>
            {
                await DeviceListVM.WriteToDeviceZALLAZO(mode_color, color);
            };
            icon.GestureRecognizers.Add(tapGestureRecognizer);
        }

        public void CreateEventPowerColor(View icon)
        {
            var tapGestureRecognizer = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };

            tapGestureRecognizer.Tapped += async (sender, args) =>
            {
                // Power uses the same key as colors, with -1 in place of a color value.
                await DeviceListVM?.WriteToDeviceZALLAZO(mode_color, ((int)-1).ToString());
            };
            icon.GestureRecognizers.Add(tapGestureRecognizer);
        }

        public void CreateEventBrightnessColor(View icon, int val)
        {
            var tapGestureRecognizer = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };

            tapGestureRecognizer.Tapped += async (sender, args) =>
            {
                // For val 50 the payload is "[4,50]".
                await DeviceListVM?.WriteToDeviceZALLAZO(m2b_conf4, "[4," + val.ToString() + "]");
            };
            icon.GestureRecognizers.Add(tapGestureRecognizer);
        }

        public void CreateEventSpeedColor(View icon, int val)
        {
            var tapGestureRecognizer = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };

            tapGestureRecognizer.Tapped += async (sender, args) =>
            {
                await DeviceListVM?.WriteToDeviceZALLAZO(m2b_conf4, "[6," + val.ToString() + "]");
            };
            icon.GestureRecognizers.Add(tapGestureRecognizer);
        }

        /// <summary>
        /// Show views are flipped on each tap, so a second tap reverts them, whereas hide views are
        /// forced invisible every time; iconToShow1 has no null check and so has to be passed.
        /// </summary>
        public void CreateEventVisibility(View iconClicked, View iconToShow1 = null, View iconToShow2 = null, View iconToShow3 = null, View iconToShow4 = null, View iconToHide1 = null, View iconToHide2 = null, View iconToHide3 = null, View iconToHide4 = null)
        {

            var tapGestureRecognizer = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };

            

            tapGestureRecognizer.Tapped += (sender, args) =>
            {
                iconToShow1.IsVisible = !iconToShow1.IsVisible;
                if (iconToShow2 != null) iconToShow2.IsVisible = !iconToShow2.IsVisible;
                if (iconToShow3 != null) iconToShow3.IsVisible = !iconToShow3.IsVisible;
                if (iconToShow4 != null) iconToShow4.IsVisible = !iconToShow4.IsVisible;

                if (iconToHide1 != null) iconToHide1.IsVisible = false;
                if (iconToHide2 != null) iconToHide2.IsVisible = false;
                if (iconToHide3 != null) iconToHide3.IsVisible = false;
                if (iconToHide4 != null) iconToHide4.IsVisible = false;

            };
            iconClicked.GestureRecognizers.Add(tapGestureRecognizer);
        }
    }
}
