/*
 * Sets up a square light-control panel: after the XAML layout is built, the constructor pairs each
 * named light element with a numeric string code through the inherited CreateEventChangeColor, one
 * call per element.
 */
namespace NordeVio.Components
{
    public partial class RCplus_square : Library_Wifi_Xamarin.Components.RCplus
    {
        public RCplus_square()
        {
            // Must run first, since it creates the named light elements from the XAML; before it
            // they are null and the bindings below would fail.
            InitializeComponent();
            CreateEventChangeColor(light_white, "1");
            CreateEventChangeColor(light_white_warm, "0");
            CreateEventChangeColor(light_bluedeep, "2");
            CreateEventChangeColor(light_bluelagoon, "3");
            CreateEventChangeColor(light_cyan, "4");
            CreateEventChangeColor(light_purple, "5");
            CreateEventChangeColor(light_magenta, "6");
            CreateEventChangeColor(light_pink, "7");
            CreateEventChangeColor(light_red, "8");
            CreateEventChangeColor(light_orange, "9");
            CreateEventChangeColor(light_green, "10");
            CreateEventChangeColor(light_fav, "11");
            // The codes are not contiguous: 12–15 and 23–25 are bound to no element here, and
            // white_warm takes "0" while white takes "1".
            CreateEventChangeColor(light_fastrainbow, "16");
            CreateEventChangeColor(light_slowrainbow, "17");
            CreateEventChangeColor(light_parade, "18");
            CreateEventChangeColor(light_psyche, "19");
            CreateEventChangeColor(light_bluevariation, "20");
            CreateEventChangeColor(light_rand1, "21");
            CreateEventChangeColor(light_rand2, "22");
            CreateEventChangeColor(light_freeze, "26");
        }
    }
}
