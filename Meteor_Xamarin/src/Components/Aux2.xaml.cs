/*
 * Code-behind for a XAML grid that shows two child elements when a debug flag is set and lets a
 * focus event allow one write on the main page.
 */
using Xamarin.Forms;
using Library_Wifi_Xamarin.Controllers;
using Xamarin.Forms.Xaml;
using Library_Wifi_Xamarin.Components;

namespace Meteor_Xamarin.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Aux2 : BaseGrid
    {
        public Aux2()
        {
            InitializeComponent();
            // This check follows InitializeComponent because that call creates ComponantA and
            // ComponantB from the XAML.
            if (MainWifiController.popupSecretDebugMenu.debug_show_everything)
            {
                ComponantA.IsVisible = true;
                ComponantB.IsVisible = true;
            }
        }

        /// <summary>
        /// Each focus event raised by the element this handler is attached to allows one more
        /// write.
        /// </summary>
        private void AllowWrite(object sender, FocusEventArgs focusEventArgs)
        {
            MainWifiController.MainPage.AllowOneWrite();
        }
    }
}
