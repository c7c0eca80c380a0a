/*
 * Builds the horizontal variant of the RCplus control view by loading its XAML and binding each
 * named element to behaviour supplied by the RCplus base class. Colour and effect elements are
 * bound with string codes, and brightness and speed elements with zero-based indices. The
 * brightness and speed group elements get visibility handling, and a static debug flag can force
 * hidden elements to show.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Library_Wifi_Xamarin.Components;

namespace Meteor_Xamarin.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RCplus_horizontal : RCplus
    {

        public RCplus_horizontal()
        {
            //Activar la lectura del fichero xaml
            InitializeComponent();


            // Every call below uses elements named in the XAML, which InitializeComponent assigns,
            // so this wiring must stay after it. Codes are passed as given and are not contiguous:
            // 12 to 15 and 23 to 25 are not used here.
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

            // The brightness element is registered with the four brightness and three speed
            // elements as the group its visibility handling acts on.
            base.CreateEventVisibility(light_brightness, light_brightness_1, light_brightness_2, light_brightness_3, light_brightness_4, light_speed_1, light_speed_2, light_speed_3);
            // Brightness levels map elements 1 to 4 onto indices 0 to 3 in order.
            base.CreateEventBrightnessColor(light_brightness_1, 0);
            base.CreateEventBrightnessColor(light_brightness_2, 1);
            base.CreateEventBrightnessColor(light_brightness_3, 2);
            base.CreateEventBrightnessColor(light_brightness_4, 3);
            // The speed element gets the same wiring, with the four brightness elements passed as
            // the iconToHide arguments.
            base.CreateEventVisibility(light_speed, light_speed_1, light_speed_2, light_speed_3, iconToHide1: light_brightness_1, iconToHide2: light_brightness_2, iconToHide3: light_brightness_3, iconToHide4: light_brightness_4);
            // Speed levels map elements 1 to 3 onto indices 0 to 2.
            base.CreateEventSpeedColor(light_speed_1, 0);
            base.CreateEventSpeedColor(light_speed_2, 1);
            base.CreateEventSpeedColor(light_speed_3, 2);

            // When this debug flag is set, the freeze element and every brightness and speed
            // element are made visible once the wiring above is done.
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
