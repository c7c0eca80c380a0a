/*
 * Sets up the app's main page: it registers itself as the shared main page on MainWifiController,
 * then sizes the title, wires toolbar commands and applies the background and theme. Configuration
 * values choose the search icon and whether the debug button is shown. The two debug button
 * handlers call the page's enter-background and enter-foreground routines.
 */
using NordeVio.Components;
using NordeVio.ViewModels;
using Library_Wifi_Xamarin;
using Library_Wifi_Xamarin.Components;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Pages;
using Library_Wifi_Xamarin.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeVio.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : Library_Wifi_Xamarin.Pages.BaseContentPage
    {
        /// <summary>
        /// Get binding context from view model
        /// </summary>
        new public NordeVio.ViewModels.MainViewModel bindingContext
        {
            get
            {
                // The cast throws if BindingContext holds another type and returns null when it is
                // unset.
                return ((NordeVio.ViewModels.MainViewModel)BindingContext);
            }
        }
     
        public MainPage()
        {
            InitializeComponent();
            // Must come first, because the steps below reach the page through
            // MainWifiController.MainPage.
            MainWifiController.MainPage = this;
            // define label title size considering screen size
            Size labelSize = Device.Info.PixelScreenSize;
            // The font size scales with screen height, so a screen 1920 pixels tall gives 38.4.
            this.MainLabel.FontSize = labelSize.Height / 50;
  
            // init commands for toolbaritem
            this.ToolPower.Command = this.OnOff;
            this.ToolWifi.Command = this.RefreshCommand;
            this.ToolSettings.Command = this.ShowSettingsCmd;


            MainWifiController.MainPage.BackgroundImage = "ic_background";
            ThemesController.ChangeTheme((string)ConfigurationController.GetProperties("theme", "modern"));


            // choose the search button icon depending on the searchModWifi config
            if (!(bool) ConfigurationController.GetProperties("searchModWifi", false))
            {
                // With searchModWifi false or unset, the second toolbar item gets the Bluetooth
                // search icon.
                MainWifiController.MainPage.ToolbarItems[1].Icon = "ic_search_ble";
            }
            else
            {
                MainWifiController.MainPage.ToolbarItems[1].Icon = "ic_search_wifi";
            }

            MainWifiController.MainPage.Title = MainWifiController.Translator["no_connected_device"];

            if(MainWifiController.popupSecretDebugMenu.debug_show_debug_button)
            {
                PressMeButton.IsVisible = true;
            }
            else
            {
                PressMeButton.IsVisible = false;
            }

        }

        /// <summary>
        /// This empty override stops the base page from generating toolbar items, so only the
        /// XAML-declared ones remain.
        /// </summary>
        public override void GenerateToolbarItems()
        {
           
        }

        private async void PressMeButton_Pressed(object sender, EventArgs e)
        {
            var btn = sender as Button;
            btn.Text = "You pressed me!";
            // A tap raises Pressed before Clicked, so this background call runs before the
            // foreground call below.
            await MainWifiController.MainPage.DidEnterBackgroundAsync();
        }

        private async void PressMeButton_Clicked(object sender, EventArgs e)
        {
            var btn = sender as Button;
            btn.Text = "I was just clicked!";
            await MainWifiController.MainPage.WillEnterForegroundAsync();
        }
    }
}
