using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Threading;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using XLabs.Platform.Services.Geolocation;
using Library_Wifi_Xamarin.Controllers;


namespace Library_Wifi_Xamarin.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : BaseContentPage
    {
        /// <summary>
        /// Same 15 second value as the BLE to Wi-Fi wait; this page uses only the other constant.
        /// </summary>
        const int WAIT_TIME_DEVICE_WIFI_TO_BLE = 15*1000;
        const int WAIT_TIME_DEVICE_BLE_TO_WIFI = 15*1000;

        public bool secret_debug_menu_on = false;

        public double SaveColorFromBleToWifi = 987d;

        public SettingsPage()
        {
            string methodName = "SettingsPage";


            InitializeComponent();

            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "InitializeComponent");

            //Permet d'indiquer que c'est cette page qui est affiché
            MainWifiController.SettingsPage = this;

            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "this", this);

            //On regarde si on dois appuyer sur l'engrenage
            secret_debug_menu.Clicked += SecretDebugMenu;

            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "secret_debug_menu");


            // Also calls MakeConfDissapear, so the grid has already been laid out once before the
            // later layout calls.
            actualiseToggleText();

            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "actualiseToggleText");

            BackgroundImage = MainWifiController.MainPage.background_image;

            //On verifie si le menu debug est afficher ou non
            if (MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps < 10)
            {
                // Matches the tap handler's threshold: below 10 the button stays transparent with
                // no text but still receives taps, which is what lets the hidden counter advance.
                DisplaySecretDebugMenu(false);
            }
            else
            {
                DisplaySecretDebugMenu(true);
            }

            

            ShowBleOrWifiButton();
            InitializeThemes();
            InitializeButtons();

            // Must run before MakeConfDissapear, which skips XC and Meteor hardware and would
            // otherwise lay out a grid that this method rebuilds.
            MakeWifiDissapear();
            MakeConfDissapear();
            // Applies the stored theme, defaulting to modern, after the theme tap handlers are
            // attached.
            ThemesController.ChangeTheme((string)ConfigurationController.GetProperties("theme", "modern"));
            MainWifiController.MainPage.ModernBackgroundManager();
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "ModernBackgroundManager");


            //on retire des elements de l'interface si ce sont des features en développement
            if (!DebugController.enable_features_in_development)
            {
                // Removal happens after the layout methods, so the rename entry added or kept by
                // them is taken out again when development features are off.
                grid.Children.Remove(change_name);
            }


            //On affiche la version de l'application
     

            setting_app_version_text.Text = "          V" + Xamarin.Essentials.VersionTracking.CurrentVersion + " ZALLAZO (2020)";

        }


        /// <summary>
        /// Permet de faire disparaitre les bouttons utiles a la configurations sur le wifi
        /// </summary>
        void MakeConfDissapear()
        {

            //on regarde si on est sur une version wifi
            if (ConfigurationController.Hardware != Hardwares.XC
                &&
                ConfigurationController.Hardware != Hardwares.Meteor
                )
            {
            
                // Read before the grid is rebuilt, because the row layout below depends on it.
                bool searchModWifi = (bool)ConfigurationController.GetProperties("searchModWifi",false);

                // All three views are removed first so the Add calls below never place a view that
                // is already a child of the grid.
                grid.Children.Remove(connect_ble);
                grid.Children.Remove(stay_connected_in_background_label);
                grid.Children.Remove(stay_connected_in_background_switch);


                if (searchModWifi == true)
                {
                    // In Wi-Fi search mode the BLE connect button is left out and the background
                    // switch moves up one row.
                    grid.Children.Add(stay_connected_in_background_label,0,1);
                    grid.Children.Add(stay_connected_in_background_switch, 0, 2);
                }
                else
                {
                    //j'ajoute les boutons rajouter au cas ou le device serait un V1
                    grid.Children.Add(connect_ble,0,1);
                    // In BLE mode the connect button takes row 1 and the background label and
                    // switch shift to rows 2 and 3.
                    grid.Children.Add(stay_connected_in_background_label, 0, 2);
                    grid.Children.Add(stay_connected_in_background_switch, 0, 3);
                }
            }
        }

        void MakeWifiDissapear()
        {
            string methodName = "MakeWifiDissapear";


            // XC and Meteor hardware keep only the background switch and the debug button; the
            // mode toggles, the connect button and the rename entry are removed.
            if (ConfigurationController.Hardware == Hardwares.XC || ConfigurationController.Hardware == Hardwares.Meteor)
            {
                grid.Children.Remove(toggle_mod_button_ble);
                grid.Children.Remove(toggle_mod_button_wifi);
                grid.Children.Remove(connect_ble);
                grid.Children.Remove(stay_connected_in_background_label);
                grid.Children.Remove(stay_connected_in_background_switch);
                grid.Children.Remove(change_name);
                grid.Children.Remove(secret_debug_menu);

                // Re-added from row 0 so no gaps remain where the removed controls were.
                grid.Children.Add(stay_connected_in_background_label, 0, 0);
                grid.Children.Add(stay_connected_in_background_switch, 0, 1);
                grid.Children.Add(secret_debug_menu, 0, 2);

                //On oblige le wifi a être le mode
                ConfigurationController.SetProperties("searchModWifi", false);

                // Forcing searchModWifi to false means this hardware always runs in BLE search
                // mode, so the toolbar icon is refreshed right after.
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "searchModWifi", false);

                //On actualise l'icon
                actualiseToggleText();
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "actualiseToggleText");
                    

                

                //On cache la listview
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.HideIcons();
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "HideIcons");


            }

        }

        void InitializeButtons()
        {
            TapGestureRecognizer clickRefresh = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh.Tapped += (sender, args) =>
            {
                // Handlers go through MainWifiController.SettingsPage, set in the constructor, so
                // they act on the most recently built settings page.
                MainWifiController.SettingsPage.ToggleModBle();
            };
            toggle_mod_button_ble.GestureRecognizers.Add(clickRefresh);

            TapGestureRecognizer clickRefresh2 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh2.Tapped += (sender, args) =>
            {
                MainWifiController.SettingsPage.ToggleModWifi();
                
            };
            toggle_mod_button_wifi.GestureRecognizers.Add(clickRefresh2);

            TapGestureRecognizer clickRefresh3 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh3.Tapped += (sender, args) =>
            {
                MainWifiController.SettingsPage.ConnectDeviceToWifiViaBle();

            };
            connect_ble.GestureRecognizers.Add(clickRefresh3);

            TapGestureRecognizer clickRefresh4 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh4.Tapped += (sender, args) =>
            {
                MainWifiController.SettingsPage.ChangeNameDevice();

            };
            change_name.GestureRecognizers.Add(clickRefresh4);
        }


        void InitializeThemes()
        {
            string MethodName = "InitializeThemes";

            TapGestureRecognizer clickRefresh = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh.Tapped += (sender, args) =>
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ChangeTheme modern");
                ThemesController.ChangeTheme("modern");
            };
            themes_modern.GestureRecognizers.Add(clickRefresh);

            TapGestureRecognizer clickRefresh2 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh2.Tapped += (sender, args) =>
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ChangeTheme light");
                ThemesController.ChangeTheme("light");
            };
            themes_light.GestureRecognizers.Add(clickRefresh2);


            TapGestureRecognizer clickRefresh3 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh3.Tapped += (sender, args) =>
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ChangeTheme dark");
                ThemesController.ChangeTheme("dark");
            };
            themes_dark.GestureRecognizers.Add(clickRefresh3);


            TapGestureRecognizer clickRefresh4 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh4.Tapped += (sender, args) =>
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ChangeTheme old");
                ThemesController.ChangeTheme("old");
            };
            themes_old.GestureRecognizers.Add(clickRefresh4);

            TapGestureRecognizer clickRefresh5 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh5.Tapped += (sender, args) =>
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ChangeTheme orange");
                ThemesController.ChangeTheme("orange");
            };
            themes_orange.GestureRecognizers.Add(clickRefresh5);

            TapGestureRecognizer clickRefresh6 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh6.Tapped += (sender, args) =>
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ChangeTheme sugar");
                ThemesController.ChangeTheme("sugar");
            };
            themes_sugar.GestureRecognizers.Add(clickRefresh6);

            TapGestureRecognizer clickRefresh7 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh7.Tapped += (sender, args) =>
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ChangeTheme brownie");
                ThemesController.ChangeTheme("brownie");
            };
            themes_brownie.GestureRecognizers.Add(clickRefresh7);

            TapGestureRecognizer clickRefresh8 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh8.Tapped += (sender, args) =>
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ChangeTheme industrial");
                ThemesController.ChangeTheme("industrial");
            };
            themes_industrial.GestureRecognizers.Add(clickRefresh8);

            TapGestureRecognizer clickRefresh9 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            clickRefresh9.Tapped += (sender, args) =>
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ChangeTheme playa");
                ThemesController.ChangeTheme("playa");
            };
            themes_playa.GestureRecognizers.Add(clickRefresh9);
        }

        void ShowBleOrWifiButton()
        {
            //On look si on as un boutton wifi ou ble a afficher
            if ((bool)ConfigurationController.GetProperties("searchModWifi", false))
            {
                // The visible button offers switching to the other mode: Wi-Fi mode shows the BLE
                // button and BLE mode the Wi-Fi button.
                toggle_mod_button_ble.IsVisible = true;
                toggle_mod_button_wifi.IsVisible = false;
            }
            else
            {
                toggle_mod_button_ble.IsVisible = false;
                toggle_mod_button_wifi.IsVisible = true;
            }
        }

        void DisplaySecretDebugMenu(bool choice)
        {
            if (choice)
            {
                secret_debug_menu.BackgroundColor = Color.White;
                secret_debug_menu.TextColor = Color.Black;

                //for mecanic
                secret_debug_menu.Text = "Debug Menu";
            }
            else
            {
                secret_debug_menu.BackgroundColor = Color.Transparent;
                secret_debug_menu.TextColor = Color.Transparent;
                secret_debug_menu.Text = "";
            }
        }

        async Task TestAsync()
        {
            await Task.Delay(5000);
        }

        void SecretDebugMenu(object sender, EventArgs e)
        {
            string methodName = "SecretDebugMenu";

            //si on appui pas encore 10 fois
            if (MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps < 10)
            {
                // Taps below 10 only increment the shared counter, so the counter lives on the
                // popup rather than on this page and survives the page being rebuilt; the
                // constructor reads it to decide whether the button starts visible.
                MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps = MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps + 1;
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "secret_debug_menu_taps", MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps);
            }

            //si on à fini d'appuyé 10 fois alors on affiche le menu debug
            else if (10 == MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps)
            {
                // Exactly the tenth tap moves the counter to 11, reveals the button and alerts
                // once; tap 10 itself only unlocks and never opens the popup.
                MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps = MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps + 1;
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "secret_debug_menu_taps", MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps);
                DisplaySecretDebugMenu(true);
                MainWifiController.UserDialogs.Alert("Debug Menu Unlocked");

            }
            //sinon on affiche le debug menu si il n est pas déjà ouvert
            else if (10 < MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps)
            {
                // From the eleventh tap on the counter keeps growing with no upper bound, and
                // every tap after unlock lands in this branch.
                MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps = MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps + 1;
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "secret_debug_menu_taps", MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps);

                //si il n'est pas déjà ouvert on ouvre le "popup"
                if (secret_debug_menu_on == false)
                {
                    // The push is not awaited, and the flag is set right after it; this page never
                    // clears the flag, so once it is true further taps do not push the popup
                    // again.
                    Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(MainWifiController.SettingsPage.Navigation, MainWifiController.popupSecretDebugMenu);
                    secret_debug_menu_on = true;

                }
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "popupSecretDebugMenu ");
            }
        }

#if SETTINGS_PAGE_OLD_COPIES // older copies; the built ones are in SettingsPage.ConnectionMode.cs
        /// <summary>
        /// async void: exceptions after the first await are not returned to the tap handler.
        /// </summary>
        async void ToggleModBle()
        {
            string methodName = "ToggleModBle";

            //On affiche un message pour confirmer
            bool answer = await MainWifiController.UserDialogs.ConfirmAsync(MainWifiController.Translator["disconectAndChange"], null, MainWifiController.Translator["yes"], MainWifiController.Translator["no"]);
            if (answer)
            {
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "BEGIN");


                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "DisplaySate", MainWifiController.Translator["disconnectionInProgress"]);
                //on notifie que l'utilisateur est en train de se deconnecter
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["disconnectionInProgress"]);

                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Trying to connec to ", ConfigurationController.Hardware);

                //On lance une connection
                await MainWifiController.BleController.LookForbleDevice(ConfigurationController.Hardware);

                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "IconsDisabled");
                // Icons are disabled after the awaited BLE search ends, and the status then reads
                // disconnected until the delayed toggle runs.
                MainWifiController.MainPage.IconsDisabled();



                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "displayState disconnected");

                //on notifie que l'utilisateur est déconnecté
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["disconnected"]);

                //on kill le process wifi et l'empeche d'apparaitre
                if (MainWifiController.enable_wifi_mod)
                {
                    //On lance une deconnection de MainWifiController.WifiController
                    MainWifiController.WifiController.ConnectionWifiPossible = false;
                }

                //On met le boutton a jour
                //with loads of delay in order for the conection to be enstablished before click ennable
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Start thread before enabling button", 5);
                // The mode switch is deferred 5000 ms on a background task so the BLE search
                // started above has time to connect before the toggle runs; the method returns
                // without waiting for it.
                Task.Run(async () =>
                {
                    await Task.Delay(5000);
                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Thread finished");

                    // Runs on a thread-pool thread, not the UI thread, after the delay.
                    MainWifiController.BleController.toggleModBleFunction();
                });
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "END");
            }
        }


        async void ToggleModWifi()
        {
            //On affiche un message pour confirmer
            bool answer = await MainWifiController.UserDialogs.ConfirmAsync(MainWifiController.Translator["disconectAndChange"], null, MainWifiController.Translator["yes"], MainWifiController.Translator["no"]);
            if (answer)
            {
                ToggleModWifiFunction();
            }
        }
#endif

        public void actualiseToggleText()
        {
            string methodName = "actualiseToggleText";

            // Each call keeps the visible toggle button, the toolbar icon and the grid layout in
            // line with the stored searchModWifi value.
            ShowBleOrWifiButton();
                

            for (int i = 0; i < MainWifiController.MainPage.ToolbarItems.Count; i++)
            {
                if (MainWifiController.MainPage.ToolbarItems[i].Icon != null)
                {
                    // The toolbar item is found by its icon file name, so renaming either icon
                    // breaks the match and the icon stops being updated.
                    if (MainWifiController.MainPage.ToolbarItems[i].Icon.ToString().Contains("ic_search_wifi") ||
                        MainWifiController.MainPage.ToolbarItems[i].Icon.ToString().Contains("ic_search_ble"))
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "icone trouvé a ", i);
                    // The flag is read twice; with a boolean setting the else branch is reached
                    // only if the two reads disagree.
                    if ((bool)ConfigurationController.GetProperties("searchModWifi", false) == false)
                    {
                        MainWifiController.MainPage.ToolbarItems[i].Icon = "ic_search_ble.png";
                        DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "searchModWifi false ");
                    }
                    else if ((bool)ConfigurationController.GetProperties("searchModWifi", false) == true)
                    {
                        MainWifiController.MainPage.ToolbarItems[i].Icon = "ic_search_wifi.png";
                        DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "searchModWifi true");
                    }
                    else
                    {
                        DebugController.PrintToConsole(GetType().Name, methodName, "ERROR", "searchModWifi");
                    }

                    }

                }
            }

            // The grid is rebuilt on every refresh so connect_ble appears only in BLE mode.
            MakeConfDissapear();
            
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "MakeConfDissapear");


        }

#if SETTINGS_PAGE_OLD_COPIES // older copy; the built one is in SettingsPage.cs
        async void ConnectDeviceToWifiViaBle()
        {

            //On affiche un message pour confirmer
            bool answer = await MainWifiController.UserDialogs.ConfirmAsync(MainWifiController.Translator["disconectAndChange"], null, MainWifiController.Translator["yes"], MainWifiController.Translator["no"]);
            // A negative answer leaves the connection and mode untouched.
            if (answer)
            {   
                //on notifie que l'utilisateur est en train de se déconnecter
                MainWifiController.LogController.SendLog(LogController.ACTION_DISCONNECT_BLE_FROM_WIFI);

                //On lance une connection
                MainWifiController.BleController.ConnectionProcess();

                //On ramene a la page principale pour ne pas rester dans la configuration du BLE
                MainWifiController.MainPage.goToMainPage();

                //On envoie une requete ble pour se connecter au wifi
                MainWifiController.BleController.WriteCharacteristics7ConnectDeviceToWifi();

                // The alert and status text speak of twenty seconds while the delay below is 15
                // seconds; changing either leaves them out of step.
                MainWifiController.UserDialogs.Alert(MainWifiController.Translator["waiting_for_device_to_connect_twenty_seconds"]);

                //on notifie que l'utilisateur vas être connecté
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["please_wait_twenty_seconds"]);


                //On met le boutton a jour
                Task.Run(async () =>
                {
                    // Waits WAIT_TIME_DEVICE_BLE_TO_WIFI (15*1000 = 15000 ms) before reporting
                    // disconnected and dropping BLE, giving the device time to act on the Wi-Fi
                    // request written over BLE.
                    await Task.Delay(WAIT_TIME_DEVICE_BLE_TO_WIFI);

                    //on notifie que l'utilisateur est déconnecté
                    MainWifiController.MainPage.DisplayState(MainWifiController.Translator["disconnected"]);

                    //On met le boutton a jour
                    MainWifiController.BleController.toggleModBleFunction();

                    //on ferme la page en cours
                    MainWifiController.BleController.Disconnection(true);

                });
            }

        }
#endif

        /// <summary>
        /// Public and skips the confirmation dialog, unlike ToggleModWifi, so callers must confirm
        /// on their own if needed.
        /// </summary>
        public void ToggleModWifiFunction()
        {
            string methodName = "ToggleModWifiFunction";

            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "BEGIN");

            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "DisplayState ", MainWifiController.Translator["disconnected"]);
            //on notifie que l'utilisateur est en train de se connecter
            MainWifiController.MainPage.DisplayState(MainWifiController.Translator["disconnected"]);


            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "IconsDisabled");
            MainWifiController.MainPage.IconsDisabled();

            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "displayState disconnected");


            // The setting is written before actualiseToggleText so the icon and buttons read the
            // new Wi-Fi mode.
            ConfigurationController.SetProperties("searchModWifi", true);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "SetProperties searchModWifi true");

            //actualise l'icon
            actualiseToggleText();
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "actualiseToggleText");

            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "END");
        }

#if SETTINGS_PAGE_OLD_COPIES // older copy; the built rename window is ChangeNameDevice (SettingsPage.cs)
        async void Open_The_Bluetooth_Device_Name_Change_Window()
        {

            //On affiche un message pour confirmer
            bool answer = await MainWifiController.UserDialogs.ConfirmAsync(MainWifiController.Translator["disconectAndChangeWindow"], null, MainWifiController.Translator["yes"], MainWifiController.Translator["no"]);
            // Same flow as ConnectDeviceToWifiViaBle, but without the Wi-Fi request or the timed
            // disconnect; the status is left on the change message.
            if (answer)
            {
                //on notifie que l'utilisateur est en train de se déconnecter
                MainWifiController.LogController.SendLog(LogController.ACTION_DISCONNECT_BLE_FROM_WIFI);

                //On lance une connection
                MainWifiController.BleController.ConnectionProcess();

                //On ramene a la page principale pour ne pas rester dans la configuration du BLE
                MainWifiController.MainPage.goToMainPage();

                MainWifiController.UserDialogs.Alert(MainWifiController.Translator["waiting_for_device_to_connect"]);

                //on notifie que l'utilisateur vas être connecté
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["change"]);


            }

        }
#endif

    }
}
