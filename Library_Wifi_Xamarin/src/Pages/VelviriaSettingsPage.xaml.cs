/*
 * Switches the app between Bluetooth LE and Wi-Fi device search, and starts configuring a device's
 * Wi-Fi over BLE. The current mode is the "searchModWifi" configuration property. ToggleModBle and
 * ToggleModWifi act only when the opposite mode is active, and after each change
 * actualiseToggleText re-reads the property to pick which toggle button shows and its colour. Most
 * work goes to the shared MainWifiController: its main page shows state and icons, and its BLE and
 * Wi-Fi view models scan, write and disconnect. A transparent button counts taps on a counter kept
 * on the shared debug popup, so the count carries across new instances of this page.
 */
using Library_Wifi_Xamarin.Controllers;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VelviriaSettingsPage : BaseContentPage
    {
        /// <summary>
        /// True once this instance has pushed the debug popup; SecretDebugMenu checks it so later
        /// taps do not push the popup again. Unlike the tap counter, it belongs to this page
        /// instance.
        /// </summary>
        public bool secret_debug_menu_on = false;

        public VelviriaSettingsPage()
        {
            string method = "VelviriaSettingsPage";
            
            InitializeComponent();
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "InitializeComponent");

            // Stores this instance on MainWifiController so code holding the controller can reach
            // the page; building another page replaces the reference.
            MainWifiController.VelviriaSettingsPage = this;
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "this", this);

            toggle_mod_button_ble.Clicked += ToggleModBle;
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ToggleModBle");

            toggle_mod_button_wifi.Clicked += ToggleModWifi;
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ToggleModWifi");

            connect_ble.Clicked += ConnectDeviceToWifiViaBle;
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "ConnectDeviceToWifiViaBle");

            secret_debug_menu.Clicked += SecretDebugMenu;
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "secret_debug_menu");

            // Must run after InitializeComponent because it sets visibility and colours on the
            // XAML buttons. It also walks MainWifiController.MainPage's toolbar items, so MainPage
            // has to be set by then.
            actualiseToggleText();
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "actualiseToggleText");

            // Uses the same threshold of 10 as SecretDebugMenu: a count of 10 or more shows the
            // button at construction. At exactly 10 the button is already shown, yet the next tap
            // still takes the unlock branch and shows its alert.
            if (MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps < 10)
            {
                DisplaySecretDebugMenu(false);
            }
            else
            {
                DisplaySecretDebugMenu(true);
            }

            ShowBleOrWifiButton();

            // On iOS only, the buttons get their icons and translated labels in code, and the
            // labels are padded to one common length.
            if (Device.RuntimePlatform == Device.iOS)
            {
                toggle_mod_button_ble.Image = (FileImageSource)ImageSource.FromFile("ic_bluetooth");
                toggle_mod_button_wifi.Image = (FileImageSource)ImageSource.FromFile("ic_wifi");
                connect_ble.Image = (FileImageSource)ImageSource.FromFile("ic_conf_wifi"); 

                toggle_mod_button_ble.Text = MainWifiController.Translator["change_to_bluetooth"];
                toggle_mod_button_wifi.Text = MainWifiController.Translator["change_to_wifi"];
                connect_ble.Text = MainWifiController.Translator["configure_ixrinix"];

                // max_size becomes the longest of the three label lengths; for example, lengths
                // 12, 9 and 15 give 15. Comparing an int with a null int? is false, so a missing
                // button or text leaves max_size unchanged.
                int max_size = 0;

                if (max_size < toggle_mod_button_ble?.Text?.Length) { max_size = toggle_mod_button_ble.Text.Length; }
                if (max_size < toggle_mod_button_wifi?.Text?.Length) { max_size = toggle_mod_button_wifi.Text.Length; }
                if (max_size < connect_ble?.Text?.Length) { max_size = connect_ble.Text.Length; }

                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "max_size", max_size);

                // With max_size 15, a 9-character label is padded to 16 and then to 36 characters,
                // the same final length as the other two labels.
                toggle_mod_button_ble.Text = AddSpacesToText(toggle_mod_button_ble.Text, max_size);
                toggle_mod_button_wifi.Text = AddSpacesToText(toggle_mod_button_wifi.Text, max_size);
                connect_ble.Text = AddSpacesToText(connect_ble.Text, max_size);

                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "toggle_mod_button_ble?.Text?.Length", toggle_mod_button_ble?.Text?.Length);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "toggle_mod_button_wifi?.Text?.Length", toggle_mod_button_wifi?.Text?.Length);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "connect_ble?.Text?.Length", connect_ble?.Text?.Length);

                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "toggle_mod_button_ble?.Text?.Length", toggle_mod_button_ble?.Text);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "toggle_mod_button_wifi?.Text?.Length", toggle_mod_button_wifi?.Text);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "connect_ble?.Text?.Length", connect_ble?.Text);

                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "toggle_mod_button_ble?.Text?.Length", toggle_mod_button_ble);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "toggle_mod_button_wifi?.Text?.Length", toggle_mod_button_wifi);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "connect_ble?.Text?.Length", connect_ble);
            }

        }
        
        /// <summary>
        /// Shows only the button that switches to the other mode: the BLE button in Wi-Fi search
        /// mode, otherwise the Wi-Fi button. A missing property is read as false, which means BLE
        /// mode.
        /// </summary>
        private void ShowBleOrWifiButton()
        {
            if ((bool)ConfigurationController.GetProperties("searchModWifi", false))
            {
                toggle_mod_button_ble.IsVisible = true;
                toggle_mod_button_wifi.IsVisible = false;
            }
            else
            {
                toggle_mod_button_ble.IsVisible = false;
                toggle_mod_button_wifi.IsVisible = true;
            }
        }

        /// <summary>
        /// Appends spaces while the length is at most max_size, so the loop stops at max_size + 1
        /// characters, then appends 20 more spaces. A text already longer than max_size only gets
        /// the 20. text must not be null, since its Length is read.
        /// </summary>
        private string AddSpacesToText(string text, int max_size)
        {
            string method = "AddSpacesToText";
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "text", text);
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "max_size", max_size);
            while (text.Length <= max_size)
            {
                text = text + " ";
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "text", text);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "max_size", max_size);
            }
            text = text + "                    ";
            return text;
        }

        /// <summary>
        /// Sets the same two buttons the reverse way from ShowBleOrWifiButton: in Wi-Fi search mode
        /// the Wi-Fi button is shown and the BLE button is hidden.
        /// </summary>
        private void actualiseButtons()
        {
            if ((bool)ConfigurationController.GetProperties("searchModWifi", false))
            {
                toggle_mod_button_wifi.IsVisible = true;
                toggle_mod_button_ble.IsVisible = false;
            }
            else
            {
                toggle_mod_button_wifi.IsVisible = false;
                toggle_mod_button_ble.IsVisible = true;
            }
        }

        /// <summary>
        /// Only colours and text change, not IsVisible, so the hidden button stays in the layout
        /// and still raises Clicked. That is how SecretDebugMenu can count taps on it.
        /// </summary>
        private void DisplaySecretDebugMenu(bool choice)
        {

            if (choice)
            {
                secret_debug_menu.BackgroundColor = Color.White;
                secret_debug_menu.TextColor = Color.Black;
                secret_debug_menu.Text = "Debug Menu";
            }
            else
            {
                secret_debug_menu.BackgroundColor = Color.Transparent;
                secret_debug_menu.TextColor = Color.Transparent;
                secret_debug_menu.Text = "";
            }
        }

        /// <summary>
        /// Writes "252" with "projecteur" as the first argument through the BLE list view model,
        /// the same call ToggleModWifi makes with "250".
        /// </summary>
        private async Task TestAsync() 
        {
            await MainWifiController.BleController.DeviceBleListVM.WriteToDeviceZALLAZO("projecteur", "252");
        }

        /// <summary>
        /// Starting from 0, taps 1 to 10 only count. The 11th tap finds 10, raises it to 11,
        /// reveals the button and shows the unlock alert. The 12th and later taps find more than 10
        /// and open the popup if this instance has not already done so.
        /// </summary>
        private void SecretDebugMenu(object sender, EventArgs e)
        {
            string method = "SecretDebugMenu";
            if (MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps < 10)
            {
                MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps += 1;
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "secret_debug_menu_taps", MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps);
            } 
            else if (10 == MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps)
            {
                MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps += 1;
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "secret_debug_menu_taps", MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps);

                DisplaySecretDebugMenu(true);
                MainWifiController.UserDialogs.Alert("Debug Menu Unlocked");
            }
            else if (10 < MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps)
            {
                MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps += 1;
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "secret_debug_menu_taps", MainWifiController.popupSecretDebugMenu.secret_debug_menu_taps);
                if (!secret_debug_menu_on) {
                    // The popup is pushed through the main page's navigation (the settings page may
                    // never have been built). The call is not awaited, so the flag is set before the
                    // popup appears.
                    MainWifiController.MainPage.Navigation.PushPopupAsync(MainWifiController.popupSecretDebugMenu);
                    secret_debug_menu_on = true;
                }

                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "popupSecretDebugMenu ");
            }
        }

        /// <summary>
        /// Switches from Wi-Fi search mode back to BLE, and does nothing if BLE mode is already set
        /// or the user declines. On confirmation it sends the BLE reset three times, disconnects
        /// Wi-Fi devices and then BLE devices, and marks the main page disconnected. It then stores
        /// BLE mode, waits 3 seconds and runs a Bluetooth scan before closing the loading
        /// indicator.
        /// </summary>
        private async void ToggleModBle(object sender, EventArgs e)
        {
            string method = "ToggleModBle";
            if ((bool)ConfigurationController.GetProperties("searchModWifi", false))
            {
                if (await MainWifiController.UserDialogs.ConfirmAsync(MainWifiController.Translator["confirmation"], null, MainWifiController.Translator["yes"], MainWifiController.Translator["no"], null))
                {
                    LoadingController.StartLoading(MainWifiController.Translator["scanning"] + "...");
                    MainWifiController.TcpUdpController.SendUDPForBLEReset();
                    MainWifiController.TcpUdpController.SendUDPForBLEReset();
                    MainWifiController.TcpUdpController.SendUDPForBLEReset();
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "SendUDPForBLEReset");

                    await MainWifiController.WifiController.DeviceWifiListVM.DisconnectAllWifiDevices();
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "DisconnectAllWifiDevices");

                    await MainWifiController.BleController.DeviceBleListVM.DisconnectAllDevices();
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "DisconnectAllDevices");


                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "DisplayState", MainWifiController.Translator["disconnected"]);
                    MainWifiController.MainPage.DisplayState(MainWifiController.Translator["disconnected"]);
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "DisplayState disconnected");
                    MainWifiController.MainPage.IconsDisabled();
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "IconsDisabled");
                    // The property changes before actualiseToggleText because that method re-reads
                    // it to choose the visible button and the colours.
                    ConfigurationController.SetProperties("searchModWifi", false);
                    actualiseToggleText();

                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.HideIcons();

                    await System.Threading.Tasks.Task.Delay(3000);
                    await StartBluetoothScanAsync();
                    DebugController.PrintToConsole(GetType().Name, method, "INFOS", "StopLoading");
                    // StopLoading runs only after the Bluetooth scan task has completed.
                    LoadingController.StopLoading(true);
                }
            }
        }

        /// <summary>
        /// Switches from BLE mode to Wi-Fi search mode, and does nothing when Wi-Fi mode is already
        /// set or the user declines. Before writing "250" through the BLE view model, it starts a
        /// BLE scan with BleModeConf cleared, but only when no BLE device is connected and no scan
        /// has run yet.
        /// </summary>
        private async void ToggleModWifi(object sender, EventArgs e)
        {
            string method = "ToggleModWifi";
            if (!(bool)ConfigurationController.GetProperties("searchModWifi", false))
            {
                if (await MainWifiController.UserDialogs.ConfirmAsync(MainWifiController.Translator["confirmation_for_wifi"], null, MainWifiController.Translator["yes"], MainWifiController.Translator["no"], null))
                {
                    LoadingController.StartLoading(MainWifiController.Translator["scanning"] + "...");

                    if(MainWifiController.BleController.ConnectedDevice == null && !(bool)ConfigurationController.GetProperties("searchModWifi", false) && !MainWifiController.BleController.has_scanned)
                    {
                        MainWifiController.BleModeConf = false;
                        await (MainWifiController.MainPage.bindingContext.DeviceBleListVM?.TryStartScanning(true));
                    }

                    await MainWifiController.BleController.DeviceBleListVM.WriteToDeviceZALLAZO("projecteur", "250");

                    // The loading text is replaced twice: first with the warming-up message, then,
                    // after one second, with the scanning message.
                    LoadingController.StartLoading(MainWifiController.Translator["wifi_warming_up"]);

                    await System.Threading.Tasks.Task.Delay(1000);
                    LoadingController.StartLoading(MainWifiController.Translator["scanning"]);

                    // ToggleModWifiFunction stores Wi-Fi mode and refreshes the buttons, so the
                    // scans below run with searchModWifi set to true.
                    ToggleModWifiFunction();

                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.HideIcons();

                    // IsConnectedToADevice is cleared first so the loop runs at least once. The
                    // loop ends when the flag is true after a scan, or after the third scan, so at
                    // most three scans run; for example, if the second scan leaves the flag true,
                    // i is 2 and the loop stops.
                    int i = 0;
                    MainWifiController.IsConnectedToADevice = false;
                    while (!MainWifiController.IsConnectedToADevice)
                    {
                        await StartWifiScanAsync();
                        DebugController.PrintToConsole(GetType().Name, method, "INFOS", "StartWifiScanAsync");
                        i++;
                        if (i == 3) { break; }
                    }
                }

            }
        }

        /// <summary>
        /// Refreshes the mode UI in order: button visibility through ShowBleOrWifiButton, then text
        /// colours, then the main page's BLE/Wi-Fi icon. In BLE mode the BLE button gets 0a3d91 and
        /// the Wi-Fi button black; in Wi-Fi mode the Wi-Fi button gets fca500 and the BLE button
        /// black.
        /// </summary>
        public void actualiseToggleText()
        {
            ShowBleOrWifiButton();
            if (!(bool)ConfigurationController.GetProperties("searchModWifi", false))
            {
                toggle_mod_button_ble.TextColor = Color.FromHex("0a3d91");
                toggle_mod_button_wifi.TextColor = Color.Black;
            }
            else
            {
                toggle_mod_button_ble.TextColor = Color.Black;
                toggle_mod_button_wifi.TextColor = Color.FromHex("fca500");
            }
            // ActualiseBleWifiIcon runs once for each toolbar item with a non-null Icon. With
            // three items of which two have icons it runs twice; with no such items it does not
            // run.
            for (int i = 0; i < MainWifiController.MainPage.ToolbarItems.Count; i++)
            {
                if (MainWifiController.MainPage.ToolbarItems[i].Icon != null)
                {
                    MainWifiController.MainPage.ActualiseBleWifiIcon();
                }    
            }
        }

        /// <summary>
        /// Starts configuring a device over BLE after three guards checked in order: Bluetooth on,
        /// internet available, no loading in progress. A failed guard only reports and returns.
        /// Otherwise BleModeConf is set and a scan runs through this page's bindingContext. If one
        /// or more devices are found, Wi-Fi mode is set unless
        /// DebugController.enable_features_in_development is true.
        /// </summary>
        private async void ConnectDeviceToWifiViaBle(object sender, EventArgs e)
        {
            string method = "ConnectDeviceToWifiViaBle";

            if (MainWifiController.BleController.isOn() == false)
            {
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["ble_off"]);
                // DisplayAlert is not awaited, so the handler returns while the alert is still
                // open.
                MainWifiController.MainPage.DisplayAlert(MainWifiController.Translator["scan_error"], MainWifiController.Translator["ble_off"], MainWifiController.Translator["yes"]);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "DisplayAlert", MainWifiController.Translator["scan_error"] + MainWifiController.Translator["ble_off"] + MainWifiController.Translator["yes"]);
            }
            else if (MainWifiController.WifiController.DoIHaveInternet() == false)
            {
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["wifi_off"]);
                MainWifiController.MainPage.DisplayAlert(MainWifiController.Translator["scan_error"], MainWifiController.Translator["wifi_off"], MainWifiController.Translator["yes"]);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "DisplayAlert", MainWifiController.Translator["scan_error"] + MainWifiController.Translator["wifi_off"] + MainWifiController.Translator["yes"]);
            }
            else if (MainWifiController.isLoading)
            {
                // A tap made while another operation shows loading is refused, not queued.
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "Tap refused");
                ErrorController.CheckTouchRefused();
            }
            else
            {
                LoadingController.StartLoading(MainWifiController.Translator["updating"]);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "StartLoading", MainWifiController.Translator["updating"]);
                MainWifiController.BleModeConf = true;
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "Tap accepted", MainWifiController.BleModeConf);
                await bindingContext.DeviceBleListVM.TryStartScanning(false);
                DebugController.PrintToConsole(GetType().Name, method, "INFOS", "TryStartScanning");
                // The count above one is read from bindingContext's list, and the count of exactly
                // one from MainWifiController.BleController's list; both branches then do the same
                // thing.
                if (bindingContext.DeviceBleListVM.DiscoveredDevices.Count > 1)
                {
                    if (!DebugController.enable_features_in_development)
                    {
                        ToggleModWifiFunction();
                    }
                }
                else if (MainWifiController.BleController.DeviceBleListVM.DiscoveredDevices.Count == 1)
                {
                    if (!DebugController.enable_features_in_development)
                    {
                        ToggleModWifiFunction();
                    }
                }
                else
                {
                    // With no device found, the error is shown with 2000 as its timeout.
                    MainWifiController.UserDialogs.ShowError(MainWifiController.Translator["no_ble_device_found"], 2000);
                }
            }
        }

        /// <summary>
        /// Only updates state and UI, with no scan or device write: the main page is shown
        /// disconnected with its icons disabled, searchModWifi is set to true, and the toggle
        /// buttons are refreshed. ToggleModWifi and ConnectDeviceToWifiViaBle both call it.
        /// </summary>
        public void ToggleModWifiFunction()
        {
            string method = "ToggleModWifiFunction";

            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "BEGIN");
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "DisplayState", MainWifiController.Translator["disconnected"]);
            MainWifiController.MainPage.DisplayState(MainWifiController.Translator["disconnected"]);
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "displayState disconnected");
            MainWifiController.MainPage.IconsDisabled();
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "IconsDisabled");
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "displayState disconnected");
            // Set before actualiseToggleText, which reads it back to make the BLE button the
            // visible one.
            ConfigurationController.SetProperties("searchModWifi", true);
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "SetProperties searchModWifi true");
            actualiseToggleText();
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "actualiseToggleText");
            DebugController.PrintToConsole(GetType().Name, method, "INFOS", "END");
        }
    }
}
