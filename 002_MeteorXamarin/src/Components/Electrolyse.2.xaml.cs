using System;
using System.Reflection;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Library_Wifi_Xamarin.Components;
using Library_Wifi_Xamarin.Controllers;

namespace Meteor_Xamarin.Components
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Electrolyse : BaseGrid
	{
		public Electrolyse ()
		{
			// Must run first so the help icon fields exist before recognizers are attached.
			InitializeComponent ();

            string MethodName = MethodBase.GetCurrentMethod().Name;
            // One recognizer serves both the phone and tablet help icons, so each tap opens the
            // same electrolysis help popup.
            TapGestureRecognizer helpTap = new TapGestureRecognizer();
            helpTap.Tapped += async (sender, args) =>
            {
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "tapped 1");

                await Navigation.PushPopupAsync(new HelpPopup(bindingContext, "help_xc_electrolysis"), true);
            };
            help_electrolysis_phone_XC.GestureRecognizers.Add(helpTap);
            help_electrolysis_tablet_XC.GestureRecognizers.Add(helpTap);
		}
    }
}
