/*
 * Drives a two-level bottom toolbar: the base row (bottom_bot) holds a brightness icon and a speed
 * icon, and tapping one swaps in the upper row (bottom_top) showing only the matching options.
 * Tapping an option shows a loading indicator, sends the fixed mode "projecteur" with that
 * option's code to the device through the page's view model, and then restores the base row. All
 * three tap handlers use the same gate, and an open option row also returns to the base row after
 * five seconds.
 */
using Acr.UserDialogs;
using Library_Wifi_Xamarin.Controllers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeVio.Components
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RCplus_bottom_toolbar : Library_Wifi_Xamarin.Components.RCplus
    {
		public RCplus_bottom_toolbar ()
		{
            InitializeComponent();
            mode_color = "projecteur";
            // Codes 12 to 15 go to the four brightness icons and 23 to 25 to the three speed
            // icons, and each icon gets its own recognizer holding its code.
            CreateEventChangeColorBottomToolbar(light_brightness_1, "12");
            CreateEventChangeColorBottomToolbar(light_brightness_2, "13");
            CreateEventChangeColorBottomToolbar(light_brightness_3, "14");
            CreateEventChangeColorBottomToolbar(light_brightness_4, "15");
            CreateEventChangeColorBottomToolbar(light_speed_1, "23");
            CreateEventChangeColorBottomToolbar(light_speed_2, "24");
            CreateEventChangeColorBottomToolbar(light_speed_3, "25");
            
            //Code behind
            // Create the brightness TapGestureRecognizer
            var refreshButtonBrightness = new TapGestureRecognizer();
            refreshButtonBrightness.NumberOfTapsRequired = 1;
            refreshButtonBrightness.Tapped += (sender, args) =>
            {
                // Because && binds tighter than ||, this reads as (not loading and device on) or
                // the debug flag, so the debug flag alone lets the tap through even while loading
                // or off.
                if (!MainWifiController.isLoading && MainWifiController.IsOn() || MainWifiController.popupSecretDebugMenu.debug_autorise_spam)
                {
                    bottom_bot.IsVisible = false;
                    bottom_top.IsVisible = true;
                    bottom_top_brightness.IsVisible = true;
                    bottom_top_light.IsVisible = false;

                    // Returning false makes the timer fire only once, so the row resets five
                    // seconds later whether or not an option was chosen.
                    Device.StartTimer(TimeSpan.FromMilliseconds(5000), () => {
                        ResetBottomToolbar();
                        return false;
                    });  
                }
            };
            light_brightness.GestureRecognizers.Add(refreshButtonBrightness);

            // Create the speed TapGestureRecognizer
            var refreshButtonLight = new TapGestureRecognizer();
            refreshButtonLight.NumberOfTapsRequired = 1;
            refreshButtonLight.Tapped += (sender, args) =>
            {
                if (!MainWifiController.isLoading && MainWifiController.IsOn() || MainWifiController.popupSecretDebugMenu.debug_autorise_spam)
                {
                    bottom_bot.IsVisible = false;
                    bottom_top.IsVisible = true;
                    bottom_top_brightness.IsVisible = false;
                    bottom_top_light.IsVisible = true;

                    Device.StartTimer(TimeSpan.FromMilliseconds(5000), () => {
                        ResetBottomToolbar();
                        return false;
                    });
                }
            };
            light_speed.GestureRecognizers.Add(refreshButtonLight);
        }

        /// <summary>
        /// Only the two rows are toggled, and the brightness and speed sub-rows keep their
        /// visibility until the next menu tap sets them.
        /// </summary>
        private void ResetBottomToolbar()
        {
            bottom_bot.IsVisible = true;
            bottom_top.IsVisible = false;
        }

        /// <summary>
        /// Points all nine toolbar icons at fixed image resource names.
        /// </summary>
        private void DisplayNonAdaptableIcons()
        {
            light_brightness.Source = "ic_brightness_menu";
            light_speed.Source = "ic_light_speed_menu";
            light_brightness_1.Source = "ic_brightness_low";
            light_brightness_2.Source = "ic_brightness_medium";
            light_brightness_3.Source = "ic_brightness_medium_high";
            light_brightness_4.Source = "ic_brightness_high";
            light_speed_1.Source = "ic_light_speed_slow";
            light_speed_2.Source = "ic_light_speed_medium";
            light_speed_3.Source = "ic_light_speed_fast";
        }

        /// <summary>
        /// color holds the code the constructor passes, for example "12" for light_brightness_1.
        /// </summary>
        private void CreateEventChangeColorBottomToolbar(View icon, string color)
        {
            var refreshButton = new TapGestureRecognizer();
            refreshButton.NumberOfTapsRequired = 1;
            refreshButton.Tapped += async (sender, args) =>
            {
                if (!MainWifiController.isLoading && MainWifiController.IsOn() || MainWifiController.popupSecretDebugMenu.debug_autorise_spam)
                {
                    LoadingController.StartLoading("Chargement");
                    // The reset waits for the write to finish, so the option row stays up while
                    // loading, and if the write throws, the reset is skipped.
                    await MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO(mode_color, color.ToString());
                    ResetBottomToolbar();
                }
            };

            icon.GestureRecognizers.Add(refreshButton);
        }
    }
}
