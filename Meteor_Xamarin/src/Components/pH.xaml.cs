/*
 * Builds the pH component: a single tap on either help icon opens a help popup, a debug flag
 * forces five components visible, and a focus handler asks the main page to allow a write.
 */
using Library_Wifi_Xamarin.Components;
using Library_Wifi_Xamarin.Controllers;
using Rg.Plugins.Popup.Extensions;
using System;
using Xamarin.Forms;

namespace Meteor_Xamarin.Components
{
    public partial class pH : BaseGrid
    {
        public pH()
        {
            InitializeComponent();

            TapGestureRecognizer tapClick = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };

            // One recognizer serves both the phone and tablet icons, and each tap pushes a new
            // popup built from the main page's binding context.
            tapClick.Tapped += async (sender, args) =>
            {
                HelpPopup helpPopupClass = new HelpPopup(MainWifiController.MainPage.bindingContext, "help_xc_ph");
                await Navigation.PushPopupAsync(helpPopupClass);
            };

            help_ph_phone.GestureRecognizers.Add(tapClick);
            help_ph_tablet.GestureRecognizers.Add(tapClick);

            // Check if in debug mode
            if (MainWifiController.popupSecretDebugMenu.debug_show_everything)
            {
                // This only sets visibility to true, so without the flag the values from the XAML
                // stand.
                ComponantA.IsVisible = true;
                ComponantB.IsVisible = true;
                ComponantC.IsVisible = true;
                ComponantD.IsVisible = true;
                ComponantE.IsVisible = true;
            }
        }

        private void AllowWrite(object sender, FocusEventArgs focusEventArgs)
        {
            // allow one write to bluetooth
            MainWifiController.MainPage.AllowOneWrite();
        }
    }
}
