/*
 * A layout for the alerts section that builds its child elements from XAML and, when a static
 * debug flag is on, makes twenty-five named children visible regardless of their markup settings.
 */
using Library_Wifi_Xamarin.Controllers;
using Xamarin.Forms;

namespace Meteor_Xamarin.Components
{
    public partial class Alerts : StackLayout
    {
        public Alerts()
        {
            // This must run first because it creates the named elements; without it the
            // assignments below would find those fields null.
            InitializeComponent();

            // The flag is read only here, so changing it later leaves existing instances as they
            // are; when it is false, each element keeps its markup visibility.
            if(MainWifiController.popupSecretDebugMenu.debug_show_everything)
            {
                ComponantA.IsVisible = true;
                ComponantZ.IsVisible = true;
                ComponantE.IsVisible = true;
                ComponantR.IsVisible = true;
                ComponantT.IsVisible = true;
                ComponantY.IsVisible = true;
                ComponantU.IsVisible = true;
                ComponantI.IsVisible = true;
                ComponantO.IsVisible = true;
                ComponantP.IsVisible = true;
                ComponantQ.IsVisible = true;
                ComponantS.IsVisible = true;
                ComponantD.IsVisible = true;
                ComponantF.IsVisible = true;
                ComponantG.IsVisible = true;
                ComponantH.IsVisible = true;
                ComponantJ.IsVisible = true;
                ComponantK.IsVisible = true;
                ComponantL.IsVisible = true;
                ComponantM.IsVisible = true;
                ComponantW.IsVisible = true;
                ComponantX.IsVisible = true;
                ComponantC.IsVisible = true;
                ComponantV.IsVisible = true;
                ComponantB.IsVisible = true;
            }
        }
    }
}
