/*
 * A base Xamarin.Forms page that starts device discovery over Bluetooth or Wi-Fi, chosen by the
 * "searchModWifi" setting, and handles the app moving to the background and back. It also exposes
 * MvvmCross commands for data binding. Most of its state lives in the static MainWifiController:
 * its pages, controllers, list view models and flags. Many methods act on
 * MainWifiController.MainPage rather than on the instance they are called on. A refresh first
 * greys the icons and turns off the write permission, and the scan method that runs afterwards
 * turns the permission back on. FirstConnectDone gates the first refresh and foreground recovery,
 * and two loading flags keep each lifecycle handler from running twice at the same time.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using MvvmCross.Core.ViewModels;
using Library_Wifi_Xamarin.Controllers;
using Plugin.Geolocator;
using Library_Wifi_Xamarin.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using System.Linq;
using Library_Wifi_Xamarin.ViewModels.Wifi;
using System.Net.Http;
using Microsoft.AppCenter.Crashes;

namespace Library_Wifi_Xamarin.Pages
{
    public class BaseContentPage : ContentPage
    {
        /// <summary>
        /// Image file name chosen by ModernBackgroundManager, or null when the theme is not
        /// "modern"; it is copied onto the main and settings pages rather than read from here.
        /// </summary>
        public string background_image;

        /// <summary>
        /// Typed view of BindingContext through a direct cast, so a null context gives null, while
        /// a context that is not an MvxNotifyViewModel throws InvalidCastException when this is
        /// read.
        /// </summary>
        public MvxNotifyViewModel bindingContext
        {
            get
            {
                return (MvxNotifyViewModel)base.BindingContext;
            }
        }
        /// <summary>
        /// Set to true on the main page instance by AllowOneWrite.
        /// </summary>
        public bool touched;

        public BaseContentPage()
        {
        }

        /// <summary>
        /// Returning true marks the hardware back press as handled, so the back button never pops
        /// this page or any page derived from it.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        /// <summary>
        /// Empty hook that derived pages can override to build their toolbar.
        /// </summary>
        public virtual void GenerateToolbarItems()
        {
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Empty hook that derived pages can override; nothing in this class calls it.
        /// </summary>
        protected virtual void ChangeEquipmentPickerVisibility()
        {
        }
        /// <summary>
        /// Stays false until the first refresh finishes. While it is false, StartBluetoothScanAsync
        /// shows its Bluetooth-off alert, and WillEnterForegroundAsync does nothing.
        /// </summary>
        private bool FirstConnectDone = false;
        /// <summary>
        /// Runs the first refresh only once per page instance. The flag is set only after the
        /// awaited refresh returns, so a call made during that await starts another refresh. Being
        /// async void, the caller cannot await it or catch its exceptions.
        /// </summary>
        public async void FirstConnect()
        {
            const string FunctionTag = "FirstConnect";
           
            if (!FirstConnectDone)
            {
                
                await RefreshCommandFunctionAsync();
                DebugController.PrintToConsole(this.GetType().Name, FunctionTag, "INFOS", "RefreshCommandFunctionAsync");
                FirstConnectDone = true;
                DebugController.PrintToConsole(this.GetType().Name, FunctionTag, "INFOS","FirstConnectDone", FirstConnectDone);

            }
            
        }

        /// <summary>
        /// A new command is built on every read of the property. The async lambda is cast to
        /// Action, which makes it async void, so Execute returns at the first await while the scan
        /// goes on.
        /// </summary>
        public MvxCommand RefreshCommand
        {
            get
            {
                return new MvxCommand((Action)(async () => {

                     const string functiontag = "RefreshCommand";

                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "RefreshCommandFunctionAsync DEBUG");
                    await RefreshCommandFunctionAsync();
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "RefreshCommandFunctionAsync FIN");
                })
                );

            }
        }
        /// <summary>
        /// Disables the main page's icons and blocks writes to devices before scanning. With the
        /// default setting (searchModWifi false) the Bluetooth path runs. The scan method that runs
        /// is responsible for setting EnablePermissionToWriteOnZALLAZODevices back to true.
        /// </summary>
        public async Task RefreshCommandFunctionAsync()
        {
            const string functiontag = "RefreshCommandFunctionAsync";


            MainWifiController.MainPage.IconsDisabled();
            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","IconsDisabled"); 
            MainWifiController.EnablePermissionToWriteOnZALLAZODevices = false;
            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","EnablePermissionToWriteOnZALLAZODevices",MainWifiController.EnablePermissionToWriteOnZALLAZODevices);

            // The stored property comes back as object and is unboxed to bool, with false as the
            // fallback when it is absent.
            if (!(bool)ConfigurationController.GetProperties("searchModWifi", false))
            {
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","StartBluetoothScanAsync"); 
                await StartBluetoothScanAsync();
            }

            else
            {
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","StartWifiScanAsync"); 
                await StartWifiScanAsync();
            }
        }
        
        public async Task StartBluetoothScanAsync()
        {
            string functiontag = "StartBluetoothScanAsync";

            // The Bluetooth-off alert is shown only before the first connect has finished. Later,
            // with Bluetooth off, this check fails and the code goes on to the location check and
            // the scan attempt.
            if (!MainWifiController.BleController.isOn() && !FirstConnectDone)
            {
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","Bluetooth is off");
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["ble_off"]);
                // DisplayAlert is not awaited, so the method goes on and re-enables writing while
                // the alert is still open.
                MainWifiController.MainPage.DisplayAlert(MainWifiController.Translator["scan_error"], MainWifiController.Translator["ble_off"],MainWifiController.Translator["yes"]);
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","DisplayAlert 2", MainWifiController.Translator["scan_error"] + MainWifiController.Translator["ble_off"] + MainWifiController.Translator["yes"]);


            }
            else
            {
                // Scanning is attempted only when location is available; otherwise the state line
                // and a two-second error message tell the user.
                if (!MainWifiController.Location.IsLocationAvailable())
                {
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","Location is off");
                    MainWifiController.MainPage.DisplayState(MainWifiController.Translator["localisation_disabled"]);
                    MainWifiController.UserDialogs.ShowError( MainWifiController.Translator["localisation_disabled_text"],2000);
                }
                else
                {
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","Bluetooth is on");
                    // BleModeConf is cleared before scanning starts; the true argument is passed
                    // to TryStartScanning as it stands.
                    MainWifiController.BleModeConf = false;
                    await bindingContext?.DeviceBleListVM?.TryStartScanning(true);
                }
            }
            // Reached on every branch, error branches included, so writing is always re-allowed
            // when the method ends without an exception.
            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","We re-authorize the writing");
            MainWifiController.EnablePermissionToWriteOnZALLAZODevices = true;
            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","EnablePermissionToWriteOnZALLAZODevices",MainWifiController.EnablePermissionToWriteOnZALLAZODevices);
        }

        public async Task StartWifiScanAsync()
        {
            string functiontag = "StartWifiScanAsync";
            // Wi-Fi discovery depends on DoIHaveInternet; when it returns false, the user only
            // gets the state text and an alert that is not awaited.
            if (!MainWifiController.WifiController.DoIHaveInternet())
            {
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["wifi_off"]);
                MainWifiController.MainPage.DisplayAlert(MainWifiController.Translator["scan_error"], MainWifiController.Translator["wifi_off"],MainWifiController.Translator["yes"]);
            }
            else
            {
                // Discovery of Wi-Fi devices goes through the Wi-Fi list view model's UDP search.
                await bindingContext.DeviceWifiListVM.TryGetUdpWifiDeviceZALLAZO();
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","TryGetUdpWifiDeviceZALLAZO");

            }
            // As in the Bluetooth path, the write permission is restored whether or not the scan
            // ran.
            MainWifiController.EnablePermissionToWriteOnZALLAZODevices = true;
            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","EnablePermissionToWriteOnZALLAZODevices",MainWifiController.EnablePermissionToWriteOnZALLAZODevices);

        }

        /// <summary>
        /// Toggle command. A tap is accepted only when nothing is loading and a device is
        /// connected, unless the debug menu's debug_autorise_spam flag allows every tap. Both modes
        /// write through DeviceWifiListVM under the key "projecteur". Only the value differs: "-1"
        /// in Wi-Fi mode and "254" in Bluetooth mode.
        /// </summary>
        public MvxCommand OnOff
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    string functiontag = "OnOff";
                    
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "tapped");

                    if ((!MainWifiController.isLoading && MainWifiController.IsConnected()) || MainWifiController.popupSecretDebugMenu.debug_autorise_spam)
                    {
                        DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "tap accepted");
                        DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "ShowLoading");
                        // The loading indicator starts before the write is awaited, and this
                        // command never stops it.
                        LoadingController.StartLoading("Chargement");
                        DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "WriteToDeviceZALLAZO");

                        if ((bool)ConfigurationController.GetProperties("searchModWifi", false))
                        {
                            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "WriteToDeviceZALLAZO 1");
                            await bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO("projecteur", (-1).ToString());

                        }

                        else
                        {
                            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "WriteToDeviceZALLAZO 2");
                            await bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO("projecteur", (254).ToString());
                        }
                    }
                    else
                    {
                        DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "tap refused");
                        // Refused taps are passed to ErrorController.CheckTouchRefused instead of
                        // being dropped silently.
                        ErrorController.CheckTouchRefused();
                    }
                });
            }

        }
        /// <summary>
        /// The shared popup instance is given this page's BindingContext before it is pushed, so it
        /// binds to whatever view model the opening page holds.
        /// </summary>
        public MvxCommand ShowAutomaticShutdownCmd
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    MainWifiController.popupAutomaticShutdown.BindingContext = BindingContext;
                    await Navigation.PushPopupAsync(MainWifiController.popupAutomaticShutdown);
                });
            }
        }
        /// <summary>
        /// Clears many_devices on both the Bluetooth and Wi-Fi list view models, even when the page
        /// has no binding context, and only then opens the settings.
        /// </summary>
        public MvxCommand ShowSettingsCmd
        {
            get
            {
                return new MvxCommand((Action)(() =>
                {
                    MainWifiController.BleController.DeviceBleListVM.many_devices = false;
                    MainWifiController.WifiController.DeviceWifiListVM.many_devices = false;
                    if (bindingContext != null)
                    {
                        bindingContext.ShowSettings();
                    }
                })
                );
            }
        }
        /// <summary>
        /// Unlike ShowSettingsCmd, this command clears the many_devices flags only when a binding
        /// context exists; otherwise it just logs an error.
        /// </summary>
        public MvxCommand ShowVelviriaSettingsCmd
        {
            get
            {
                return new MvxCommand((Action)(() =>
                {
                    const string functiontag = "ShowVelviriaSettingsCmd";
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "BEGIN");
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "bindingContext", bindingContext);

                    if (bindingContext != null)
                    {
                        DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "bindingContext != null");
                        MainWifiController.BleController.DeviceBleListVM.many_devices = false;
                        MainWifiController.WifiController.DeviceWifiListVM.many_devices = false;
                        bindingContext.ShowVelviriaSettings();
                    }
                    else
                    {
                        DebugController.PrintToConsole(this.GetType().Name, functiontag, "ERROR", "bindingContext == null");
                    }
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "END");

                })
                );
            }
        }
        /// <summary>
        /// Device captured when the app goes to the background in Wi-Fi mode. It is read back only
        /// by the iOS reconnect in WillEnterForegroundAsync, and stays null until that capture
        /// happens.
        /// </summary>
        private DeviceWifiDetailViewModel LastWifiDevice { get; set; }
        /// <summary>
        /// Runs only on iOS, and the DidEnterBackgroundLoading flag blocks a second run while one
        /// is still awaiting. In Wi-Fi mode it stops UDP listening, remembers the connected device
        /// and closes its TCP link. When the "backgroundStayConnected" setting is false, it also
        /// disconnects every Wi-Fi and Bluetooth device and clears has_scanned.
        /// </summary>
        public async Task DidEnterBackgroundAsync()
        {
            const string functiontag = "DidEnterBackgroundAsync";

            if (Device.OS == TargetPlatform.iOS && !DidEnterBackgroundLoading)
            {
                DidEnterBackgroundLoading = true;


                bool mode_wifi = (bool)ConfigurationController.GetProperties("searchModWifi", false);
                bool mode_background = (bool)ConfigurationController.GetProperties("backgroundStayConnected", false);


                if (mode_wifi)
                {
                    MainWifiController.TcpUdpController.StopListenUDP();
                    // The connected device is saved before the TCP disconnect so the foreground
                    // handler can reconnect to that same device.
                    LastWifiDevice = MainWifiController.TcpUdpController.ConnectedDevice;
                    await MainWifiController.TcpUdpController.DisconnectTcpDeviceZALLAZO();
                }

                if (!mode_background)
                {
                    // Reaches the Wi-Fi list through the main page's binding context, not this
                    // page's, so MainPage must be set and bound by this point.
                    await MainWifiController.MainPage.bindingContext.DeviceWifiListVM.DisconnectAllWifiDevices();
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "DisconnectAllWifiDevices");

                    await MainWifiController.BleController.DeviceBleListVM.DisconnectAllDevices();

                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "ERROR", "bindingContext == null");
                    MainWifiController.WifiController.has_scanned = false;
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "ERROR", "bindingContext == null");
                }
                DidEnterBackgroundLoading = false;

            }
        }
        /// <summary>
        /// Does nothing until the first connect has finished or while an earlier run is still
        /// awaiting. The two settings then pick one action. Wi-Fi off and stay-connected off starts
        /// a Bluetooth scan. Wi-Fi off and stay-connected on does nothing. Wi-Fi on and
        /// stay-connected off starts a Wi-Fi scan. Wi-Fi on and stay-connected on reconnects over
        /// TCP, but only on iOS. For example, on Android with both settings true, no branch matches
        /// and only the flag is toggled.
        /// </summary>
        public async Task WillEnterForegroundAsync()
        {
            const string functiontag = "WillEnterForegroundAsync";
            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "WillEnterForegroundLoading", WillEnterForegroundLoading);
            if (!WillEnterForegroundLoading && FirstConnectDone)
            {
                WillEnterForegroundLoading = true;
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "WillEnterForegroundLoading", WillEnterForegroundLoading);
                var mode_background = (bool)ConfigurationController.GetProperties("backgroundStayConnected", false);
                var mode_wifi = (bool)ConfigurationController.GetProperties("searchModWifi", false);
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "mode_background", mode_background);
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "mode_wifi", mode_wifi);

                if (Device.OS == TargetPlatform.iOS)
                {
                    // On iOS, UDP listening is restarted on every return, in every mode, while the
                    // background handler stops it only in Wi-Fi mode.
                    MainWifiController.TcpUdpController.StartListenUDP();
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "StartListenUDP");
                }
                 
                if (!mode_wifi && !mode_background)
                {
                    // Both scans are started on the main page instance, so they use its binding
                    // context even when this handler runs on a different page.
                    await MainWifiController.MainPage.StartBluetoothScanAsync();

                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","StartBluetoothScanAsync");

                }

                else if(!mode_wifi && mode_background)
                {
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","Nothing to do");
                }

                else if (mode_wifi && !mode_background)
                {
                    await MainWifiController.MainPage.StartWifiScanAsync();
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","StartWifiScanAsync");
                }
                else if ((mode_wifi && mode_background)&& Device.OS == TargetPlatform.iOS)
                {
                    // Reconnects to the device saved by DidEnterBackgroundAsync on this same
                    // instance.
                    await MainWifiController.TcpUdpController.ConnectTcpDeviceZALLAZO(LastWifiDevice);
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","ConnectTcpDeviceZALLAZO");
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS","LastWifiDevice",LastWifiDevice);
                }

                WillEnterForegroundLoading = false;
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "WillEnterForegroundLoading", WillEnterForegroundLoading);

            }
        }
        /// <summary>
        /// Pops the top page of the application's root navigation stack without awaiting it, so the
        /// call returns before the pop has finished.
        /// </summary>
        public void GoToMainPage()
        {
            Application.Current.MainPage.Navigation.PopAsync();
        }

        /// <summary>
        /// Guards WillEnterForegroundAsync against running again while it is still awaiting.
        /// </summary>
        private bool WillEnterForegroundLoading;


        /// <summary>
        /// Switches every effect and colour icon of Characteristic1 to its disabled image. The
        /// value of icon_white is used as a marker for the whole set: if it already holds the
        /// disabled image, nothing is reassigned. Any exception from the long MainWifiController
        /// chain is sent to App Center and logged, not rethrown, so a refresh goes on even if this
        /// step fails.
        /// </summary>
        public void IconsDisabled()
        {
            const string functiontag = "IconsDisabled";
            try
            {
                if (MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_white != "ic_projector_white_disabled.png")
                {
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_white = "ic_projector_white_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_white_warm = "ic_projector_white_warm_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_blue_deep = "ic_projector_blue_deep_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_blue_lagoon = "ic_projector_blue_lagoon_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_cyan = "ic_projector_cyan_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_purple = "ic_projector_purple_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_magenta = "ic_projector_magenta_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_pink = "ic_projector_pink_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_red = "ic_projector_red_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_orange = "ic_projector_orange_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_green_emerald = "ic_projector_green_emerald_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_favorite_color = "ic_favorite_color_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_fast_gradient = "ic_fast_gradient_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_slow_rainbow = "ic_slow_rainbow_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_colors_parade = "ic_colors_parade_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_techno_rhythm = "ic_techno_rhythm_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_blue_variations = "ic_blue_variations_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_random_colors = "ic_random_colors_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_random_parade = "ic_random_parade_disabled.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_freeze_color = "ic_freeze_color_disabled.png";

                    // The brightness and speed icons go back to their plain menu images, not
                    // disabled ones.
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.BrightnessLightIcon = "ic_brightness_menu.png";
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.SpeedLightIcon = "ic_light_speed_menu.png";

                    //on reinitialise aussi le fait qu'on ai un effet séléctionné
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.color_nr = 987;
                    //on reini l'état de la couleur
                    MainWifiController.current_color = 987;
                }
            }
            catch (Exception exception)
            {
                AppCenterController.SendInformationToAppCenterAsync(exception);
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "CATCH", "exception.Message", exception.Message);
            }



        }
        /// <summary>
        /// Always writes to the main page's title, whichever page it is called on, and also shows
        /// the same text as a toast.
        /// </summary>
        public void DisplayState(string message)
        {
            MainWifiController.MainPage.Title = message;
            MainWifiController.UserDialogs.Toast(message);
        }
        /// <summary>
        /// Reads the "theme" setting, which defaults to "modern", into
        /// ThemesController.CurrentTheme and picks a background image. On iOS the image depends on
        /// the model: a model name containing "iPhone" gets the small image, and one containing
        /// "iPad", or any unrecognised model, gets the large one. Android gets the single
        /// stretchable image. On other platforms with the modern theme, background_image keeps its
        /// earlier value.
        /// </summary>
        public void ModernBackgroundManager()
        {
            const string functiontag = "ModernBackgroundManager";
            ThemesController.CurrentTheme = ConfigurationController.GetProperties("theme", "modern").ToString();

            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "ThemesController.CurrentTheme", ThemesController.CurrentTheme);
            if (ThemesController.CurrentTheme == "modern")
            {
                if (Device.OS == TargetPlatform.iOS)
                {
                    string device = DeviceInfo.Model;
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "device", device);

                    if (device.Contains("iPhone"))
                    {
                        background_image = "ic_background_small.png";
                        DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "we are on iOS we manually stretch the image to small");
                    }
                    else if (device.Contains("iPhone"))
                    {
                        background_image = "ic_background_medium.png";
                        DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "we are on iOS we manually stretch the image to medium");
                    }
                    else if (device.Contains("iPad"))
                    {
                        background_image = "ic_background_large.png";
                        DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "we are on iOS we manually stretch the image to large");
                    }
                    else
                    {
                        background_image = "ic_background_large.png";
                        DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "we are on iOS we manually stretch the image to large because we didn't recognize the device");
                    }
                }

                if (Device.OS == TargetPlatform.Android)
                {
                    background_image = "ic_background.png";
                    DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "we are on Android we automatically stretch the image");
                }
            }
            else
            {
                background_image = null;
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "we do not put a background");
            }
            // Each page is updated only if it already exists, so this can run before the main or
            // settings page has been created.
            if (MainWifiController.MainPage != null)
            {
                MainWifiController.MainPage.BackgroundImage = background_image;
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "and finally we apply the changes to the MainPage");
            }
            if (MainWifiController.SettingsPage != null)
            {
                MainWifiController.SettingsPage.BackgroundImage = background_image;
                DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "and finally we apply the changes to the SettingsPage");
            }
            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "and finally we applied the changes");
        }
        /// <summary>
        /// Looks through the main page's toolbar for the item whose icon name contains
        /// "ic_search_wifi" or "ic_search_ble", and sets it to the icon for the current search
        /// mode. Items without an icon are skipped, and more than one matching item would all be
        /// updated.
        /// </summary>
        public void ActualiseBleWifiIcon()
        {
            const string functiontag = "ActualiseBleWifiIcon";

            for (int i = 0; i < MainWifiController.MainPage.ToolbarItems.Count; i++)
            {

                if (MainWifiController.MainPage.ToolbarItems[i].Icon != null)
                {
                    if (MainWifiController.MainPage.ToolbarItems[i].Icon.ToString().Contains("ic_search_wifi") || MainWifiController.MainPage.ToolbarItems[i].Icon.ToString().Contains("ic_search_ble"))
                    {
                        DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "icone trouvé a ", i);
                        // The setting is read again for each matching item, so the icon always
                        // follows its current value.
                        if (!(bool)ConfigurationController.GetProperties("searchModWifi", false))
                        {
                            MainWifiController.MainPage.ToolbarItems[i].Icon = "ic_search_ble.png";
                            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "searchModWifi false ");
                        }
                        else if ((bool)ConfigurationController.GetProperties("searchModWifi", false))
                        {
                            MainWifiController.MainPage.ToolbarItems[i].Icon = "ic_search_wifi.png";
                            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "searchModWifi true");
                        }
                        else
                        {
                            DebugController.PrintToConsole(this.GetType().Name, functiontag, "ERROR", "searchModWifi");

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets the touched flag on the main page, whatever page it is called from.
        /// </summary>
        public void AllowOneWrite()
        {
            const string functiontag = "OnButtonPressed";
            MainWifiController.MainPage.touched = true;
            DebugController.PrintToConsole(this.GetType().Name, functiontag, "INFOS", "touched", MainWifiController.MainPage.touched);
        }
        /// <summary>
        /// Guards DidEnterBackgroundAsync against overlapping runs; it is reset to false at the end
        /// of that method.
        /// </summary>
        private bool DidEnterBackgroundLoading = false;
    }
}
