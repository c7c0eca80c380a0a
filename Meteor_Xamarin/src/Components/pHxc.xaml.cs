/*
 * Builds a grid that opens the "help_xc_ph" help popup when either its phone or tablet help
 * element is tapped once, and makes five components visible when a debug flag is set at
 * construction.
 */
using Library_Wifi_Xamarin.Controllers;
using System;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace Meteor_Xamarin.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class pHxc : Library_Wifi_Xamarin.Components.BaseGrid
    {
		
		public pHxc()
        {
            InitializeComponent();

            var click = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };
            // Both help elements share this one recognizer, so a tap on either pushes the same
            // popup, built fresh on each tap.
            click.Tapped += async (sender, args) =>
            {
                var popup = new Library_Wifi_Xamarin.Components.HelpPopup(MainWifiController.MainPage.bindingContext, "help_xc_ph");
                await Navigation.PushPopupAsync(popup);
            };
            help_ph_phone.GestureRecognizers.Add(click);
            help_ph_tablet.GestureRecognizers.Add(click);



            // The flag is read only once, here, so changing it later leaves existing instances
            // unchanged.
            if (MainWifiController.popupSecretDebugMenu.debug_show_everything)
            {
                ComponantA.IsVisible = true;
                ComponantB.IsVisible = true;
                ComponantC.IsVisible = true;
                ComponantD.IsVisible = true;
                ComponantE.IsVisible = true;

            }


        }

        /// <summary>
        /// Ignores the sender and focus details and only asks the main page to allow one write.
        /// </summary>
        void AllowWrite(object sender, FocusEventArgs focusEventArgs)
        {
            MainWifiController.MainPage.AllowOneWrite();     
        }
    }
}
