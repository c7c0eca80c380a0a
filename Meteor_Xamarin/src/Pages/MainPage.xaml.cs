using System;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Pages;
using Xamarin.Forms;

using Plugin.BLE.Abstractions.EventArgs;
using Xamarin.Essentials;

namespace Meteor_Xamarin.Pages
{
    public partial class MainPage : BaseContentPage
    {
        public MainPage()
        {
            InitializeComponent();

            // Registers this page as the shared main page; the title assignment and
            // GetRightToolBarIcons below both reach the page through this static reference, so it
            // has to be set first.
            MainWifiController.MainPage = this;
            ConfigurationController.UseMesures = true;

            // Toolbar items must exist before GetRightToolBarIcons runs, because that method only
            // rewrites icons it finds in ToolbarItems.
            GenerateToolbarItems();
            GetRightToolBarIcons();
            MainWifiController.MainPage.Title = MainWifiController.Translator["no_connected_device"];

            MainWifiController.Location.Setup();


            // When the debug flag is on, all nine components are made visible; otherwise they keep
            // the visibility set in the XAML.
            if (MainWifiController.popupSecretDebugMenu.debug_show_everything)
            {
                ComponantA.IsVisible = true;
                ComponantB.IsVisible = true;
                ComponantC.IsVisible = true;
                ComponantD.IsVisible = true;
                ComponantE.IsVisible = true;
                ComponantF.IsVisible = true;
                ComponantG.IsVisible = true;
                ComponantH.IsVisible = true;
                ComponantJ.IsVisible = true;
            }

            // The stored "theme" value is cast to string, with "modern" as the fallback passed to
            // GetProperties.
            ThemesController.ChangeTheme((string)ConfigurationController.GetProperties("theme", "modern"));
     
            IosFixBackgroundStretch();
        }


        /// <summary>
        /// Chooses background_image from the platform and, on iOS, from a substring match on
        /// DeviceInfo.Model. For example, a model containing "iPhone" gets the small image, one
        /// containing "iPad" the large one, any other iOS model the large one, and other platforms
        /// "ic_background.png".
        /// </summary>
        void IosFixBackgroundStretch()
        {
            string methodName = "IosFixBackgroundStretch";
            if (Device.OS == TargetPlatform.iOS)
            {
                string device = DeviceInfo.Model;
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "device = ", device);

                if (device.Contains("iPhone"))
                {
                    background_image = "ic_background_small.png";
                    DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "background_image iPhone = ", background_image);
                }
                else if (device.Contains("iPhone"))
                {
                    background_image = "ic_background_medium.png";
                    DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "background_image iPhone = ", background_image);
                }
                else if (device.Contains("iPad"))
                {
                    background_image = "ic_background_large.png";
                    DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "background_image iPad = ", background_image);
                }
                else
                {
                    background_image = "ic_background_large.png";
                    DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "background_image other = ", background_image);
                }
            }
            else
            {
                background_image = "ic_background.png";
            }
        }

        /// <summary>
        /// Scans the toolbar for an item whose icon name contains either search icon name and swaps
        /// its icon to match the stored "searchModWifi" flag. For example, the "ic_search_ble" item
        /// from GenerateToolbarItems becomes "ic_search_wifi.png" when the flag is true, and
        /// "ic_search_ble.png" when it is false or unset.
        /// </summary>
        void GetRightToolBarIcons()
        {
            string function = "GetRightToolBarIcons";

            for(int i = 0; i < MainWifiController.MainPage.ToolbarItems.Count; i++)
            {
                DebugController.PrintToConsole(GetType().FullName, function, "INFO", "i = ", i);
                DebugController.PrintToConsole(GetType().FullName, function, "INFO", "? est ce que ic_search_wifi est contenu dans ", MainWifiController.MainPage.ToolbarItems[i].Icon.ToString());
                DebugController.PrintToConsole(GetType().FullName, function, "INFO", "ou");
                DebugController.PrintToConsole(GetType().FullName, function, "INFO", "? est ce que ic_search_ble est contenu dans ", MainWifiController.MainPage.ToolbarItems[i].Icon.ToString());
                if (MainWifiController.MainPage.ToolbarItems[i].Icon.ToString().Contains("ic_search_wifi") || MainWifiController.MainPage.ToolbarItems[i].Icon.ToString().Contains("ic_search_ble"))
                {
                    DebugController.PrintToConsole(GetType().FullName, function, "INFO", "icone trouvé a ", i);
                    // GetProperties is called with false as its fallback, and its result is cast
                    // to bool, so the stored value must be a bool.
                    if (!(bool)ConfigurationController.GetProperties("searchModWifi", false))
                    {
                        MainWifiController.MainPage.ToolbarItems[i].Icon = "ic_search_ble.png";
                        DebugController.PrintToConsole(GetType().FullName, function, "INFO", "searchModWifi false ");
                    }
                    else if ((bool)ConfigurationController.GetProperties("searchModWifi", false))
                    {
                        MainWifiController.MainPage.ToolbarItems[i].Icon = "ic_search_wifi.png";
                        DebugController.PrintToConsole(GetType().FullName, function, "INFO", "searchModWifi true");
                    }
                    else
                    {
                        DebugController.PrintToConsole(GetType().FullName, function, "ERROR", "searchModWifi");
                    }
                }
            }


        }

        /// <summary>
        /// Clearing first means repeated calls rebuild the toolbar instead of appending duplicates.
        /// The result is two primary items: search, bound to the base RefreshCommand, and settings,
        /// bound to ShowSettingsCmd.
        /// </summary>
        public override void GenerateToolbarItems()
        {
            ToolbarItems.Clear();
            ToolbarItems.Add(new ToolbarItem
            {
                Icon = "ic_search_ble",
                Order = ToolbarItemOrder.Primary,
                Command = base.RefreshCommand
            });
            ToolbarItems.Add(new ToolbarItem
            {
                Icon = "ic_settings",
                Order = ToolbarItemOrder.Primary,
                Command = base.ShowSettingsCmd
            });
        }


        /// <summary>
        /// Each time the binding context changes, a position is requested through the context's
        /// Location and the stored theme is applied again.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            bindingContext.Location.GetPosition();
            ThemesController.ChangeTheme((string)ConfigurationController.GetProperties("theme", "modern"));
        }
    }
}
