/*
 * Builds a grid whose phone and tablet help icons open a help popup on one tap, and whose five
 * extra elements appear when a debug flag is set.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Extensions;

using Library_Wifi_Xamarin;
using Library_Wifi_Xamarin.Components;
using Library_Wifi_Xamarin.Controllers;

namespace Meteor_Xamarin.Components
{
    public partial class ORP : BaseGrid
    {
        public ORP()
        {
            InitializeComponent();

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            // Both icons share this one recognizer, so each tap pushes a new popup for the same
            // help key.
            tapGestureRecognizer.Tapped += async (object sender, EventArgs args) => 
            {
                await Navigation.PushPopupAsync(new HelpPopup(bindingContext, "help_xc_orp"));
            };

            help_orp_phone.GestureRecognizers.Add(tapGestureRecognizer);
            help_orp_tablet.GestureRecognizers.Add(tapGestureRecognizer);

            // The flag is read only here in the constructor, so later changes do not affect
            // visibility.
            if(MainWifiController.popupSecretDebugMenu.debug_show_everything)
            {
                ComponantA.IsVisible = true;
                ComponantB.IsVisible = true;
                ComponantC.IsVisible = true;
                ComponantD.IsVisible = true;
                ComponantE.IsVisible = true;
            }
        }
    }
}
