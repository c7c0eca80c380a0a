/*
 * Wires the controls from the vertical XAML layout to event helpers inherited from RCplus, all
 * inside the constructor. Each color or effect control is bound to a string code. The brightness
 * and speed toggles are bound with their own level group and the opposite group, and each level
 * control gets a zero-based index. A static debug flag can then force the freeze and level
 * controls visible.
 */
using Library_Wifi_Xamarin.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meteor_Xamarin.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RCplus_vertical : RCplus
    {
        public RCplus_vertical()
        {
            // Must run before the bindings below, because it creates the named controls they
            // reference.
            InitializeComponent();
            // Codes are strings and not contiguous: 1 to 11, then 16 to 22, then 26.
            base.CreateEventChangeColor(light_white, "1");
            base.CreateEventChangeColor(light_bluedeep, "2");
            base.CreateEventChangeColor(light_bluelagoon, "3");
            base.CreateEventChangeColor(light_cyan, "4");
            base.CreateEventChangeColor(light_purple, "5");
            base.CreateEventChangeColor(light_magenta, "6");
            base.CreateEventChangeColor(light_pink, "7");
            base.CreateEventChangeColor(light_red, "8");
            base.CreateEventChangeColor(light_orange, "9");
            base.CreateEventChangeColor(light_green, "10");
            base.CreateEventChangeColor(light_fav, "11");
            base.CreateEventChangeColor(light_fastrainbow, "16");
            base.CreateEventChangeColor(light_slowrainbow, "17");
            base.CreateEventChangeColor(light_parade, "18");
            base.CreateEventChangeColor(light_psyche, "19");
            base.CreateEventChangeColor(light_bluevariation, "20");
            base.CreateEventChangeColor(light_rand1, "21");
            base.CreateEventChangeColor(light_rand2, "22");
            base.CreateEventChangeColor(light_freeze, "26");
            // The four controls after the toggle are its own group and the last four are the other
            // group; null fills the fourth speed slot, since speed has three levels.
            base.CreateEventVisibility(light_brightness,
                                        light_brightness_1, light_brightness_2, light_brightness_3, light_brightness_4,
                                        light_speed_1, light_speed_2, light_speed_3, null);
            base.CreateEventBrightnessColor(light_brightness_1, 0);
            base.CreateEventBrightnessColor(light_brightness_2, 1);
            base.CreateEventBrightnessColor(light_brightness_3, 2);
            base.CreateEventBrightnessColor(light_brightness_4, 3);
            base.CreateEventVisibility(light_speed,
                                        light_speed_1, light_speed_2, light_speed_3, null,
                                        light_brightness_1, light_brightness_2, light_brightness_3, light_brightness_4);
            // Speed indices are zero-based like brightness, so light_speed_3 maps to 2.
            base.CreateEventSpeedColor(light_speed_1, 0);
            base.CreateEventSpeedColor(light_speed_2, 1);
            base.CreateEventSpeedColor(light_speed_3, 2);

            // Runs after all bindings, so it overrides the startup visibility the layout gave
            // these controls.
            if (Library_Wifi_Xamarin.Controllers.MainWifiController.popupSecretDebugMenu.debug_show_everything)
            {
                light_freeze.IsVisible = true;
                light_brightness_1.IsVisible = true;
                light_brightness_2.IsVisible = true;
                light_brightness_3.IsVisible = true;
                light_brightness_4.IsVisible = true;
                light_speed_1.IsVisible = true;
                light_speed_2.IsVisible = true;
                light_speed_3.IsVisible = true;
            }
        }
    }
}
