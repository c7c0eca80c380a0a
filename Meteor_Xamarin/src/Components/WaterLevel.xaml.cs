/*
 * Grid component whose constructor loads its XAML, then, when the secret debug menu's
 * show-everything flag is set, forces itself and its ComponantB child visible.
 */
using Library_Wifi_Xamarin.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meteor_Xamarin.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaterLevel : BaseGrid
    {
        public WaterLevel()
        {
            // Must run first, because it creates the named XAML elements such as ComponantB that
            // the debug branch then uses.
            InitializeComponent();

            //Debug
            if (Library_Wifi_Xamarin.Controllers.MainWifiController.popupSecretDebugMenu.debug_show_everything)
            {
                if (IsVisible == false)
                {
                    this.IsVisible = true;
                }
                this.ComponantB.IsVisible = true;
            }
        }
    }
}
