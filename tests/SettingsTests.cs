// The settings page's jobs, each from the app's start in the host in process (a fresh POOL_APP_DATA per test).
using System;
using System.IO;
using System.Linq;
using Host;
using Library_Wifi_Xamarin.Controllers;
using Plugin.BLE;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Every class in the "host" collection runs one at a time, since these tests change
    /// process-wide environment variables and the app's statics.
    /// </summary>
    [Collection("host")]
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// Long enough to cover the Wi-Fi search that the tests below expect 15 s after the
        /// credentials are sent.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);

        /// <summary>
        /// Each test starts with an empty data folder, one simulated Bluetooth device "wil" and a
        /// reset radio, so Writes holds only this test's writes. NewAppData must come before
        /// NewProcess because the rebuilt debug menu reads the stored properties of the current
        /// POOL_APP_DATA.
        /// </summary>
        public SettingsTests()
        {
            NewAppData();
            Environment.SetEnvironmentVariable("POOL_BLE_DEVICES", "wil");
            SimulatedRadio.Reset();
            NewProcess();
        }

        /// <summary>
        /// A fresh folder again before NewProcess, so the rebuilt menu finds no stored debug flags
        /// and the next class starts with them off.
        /// </summary>
        public void Dispose()
        {
            NewAppData();
            NewProcess();   // the next tests start with no debug flag
            Environment.SetEnvironmentVariable("POOL_BLE_DEVICES", null);
            Environment.SetEnvironmentVariable("POOL_WIFI_SSID", null);
        }

        /// <summary>
        /// The Guid in "N" format gives 32 hex digits with no dashes, so each call names a folder
        /// no earlier start has written to.
        /// </summary>
        private static void NewAppData() => Environment.SetEnvironmentVariable("POOL_APP_DATA", Path.Combine(Path.GetTempPath(), "pool-apps-settings-" + Guid.NewGuid().ToString("N")));

        /// <summary>What a new process has: the theme, the debug menu and the build switch are statics; the menu
        /// reads the stored properties of POOL_APP_DATA, as the new app it is built with.</summary>
        private static void NewProcess()
        {
            // With the theme cleared, the next start applies the theme stored in its properties
            // instead of keeping the one from the previous start.
            ThemesController.CurrentTheme = null;
            DebugController.enable_features_in_development = false;
            // Nothing is reset before the first start in the process, since no Application exists
            // yet.
            if (Application.Current != null)   // MainWifiController is built on the app's main thread
                MainLoop.Instance.Run(() =>
                {
                    // The new Application is made before the menu, so the menu reads the
                    // properties of this Application and not those of an earlier start.
                    new Application();
                    MainWifiController.popupSecretDebugMenu = new Library_Wifi_Xamarin.Components.SecretDebugMenu();
                    // Cleared so the next gear tap builds a new page, which reads the flags as it
                    // is built.
                    MainWifiController.SettingsPage = null;
                });
        }

        /// <summary>Opens a settings page: the gear, or the Velviria page through the library's command, which
        /// neither app binds (the page is also the BLE equipment picker).</summary>
        internal static string OpenSettings(AndroidHost host, string page)
        {
            // Tapping the gear returns the new screen. The command path returns nothing, so the
            // screen is fetched afterwards with "show".
            if (page == "SettingsPage")
                return host.Send("tap ToolSettings");
            MainLoop.Instance.Run(() => MainWifiController.MainPage.ShowVelviriaSettingsCmd.Execute(null));
            return host.Send("show");
        }

        /// <summary>Taps the settings page's secret button until the debug menu opens.</summary>
        private static void OpenDebugMenu(AndroidHost host)
        {
            // Cleared so that the unlock alert checked below must come from these taps.
            Acr.UserDialogs.UserDialogs.Log.Clear();
            // Ten taps leave the button's text empty. The eleventh shows "Debug Menu" and raises
            // the alert, and a twelfth opens the SecretDebugMenu page.
            for (int i = 0; i < 10; i++)
                Assert.Contains("Button secret_debug_menu: \"\"", host.Send("tap secret_debug_menu"));
            var screen = host.Send("tap secret_debug_menu");
            Assert.Contains("[alert] Debug Menu Unlocked", Acr.UserDialogs.UserDialogs.Log);
            Assert.Contains("Button secret_debug_menu: \"Debug Menu\"", screen);
            Assert.Contains("(SecretDebugMenu)", host.Send("tap secret_debug_menu"));
        }

        /// <summary>
        /// Runs on the main loop and gives null for a key never stored, so tests can compare
        /// against false or true without a lookup failure.
        /// </summary>
        private static object Property(string key) => MainLoop.Instance.Run(() => Application.Current.Properties.TryGetValue(key, out var v) ? v : null);

        /// <summary>
        /// Reads the app's resource dictionary on the main loop, where the theme tiles put their
        /// colours.
        /// </summary>
        private static object Resource(string key) => MainLoop.Instance.Run(() => Application.Current.Resources[key]);

        /// <summary>
        /// A copy taken while holding the list's lock, so callers can run LINQ over it while the
        /// app keeps logging.
        /// </summary>
        private static string[] Log()
        {
            lock (Acr.UserDialogs.UserDialogs.Log) return Acr.UserDialogs.UserDialogs.Log.ToArray();
        }

        /// <summary>
        /// Keeps only the text of each write. The rename test needs the characteristic too, so it
        /// reads Writes directly.
        /// </summary>
        private static string[] Written()
        {
            lock (SimulatedRadio.Writes) return SimulatedRadio.Writes.Select(w => w.Text).ToArray();
        }

        /// <summary>The phone joins a Wi-Fi network (POOL_WIFI_SSID only names the one it is on when the process starts).</summary>
        private static void PhoneJoins(string ssid)
        {
            Environment.SetEnvironmentVariable("POOL_WIFI_SSID", ssid);
            // The Android Wi-Fi manager expects an SSID wrapped in double quotes; the second
            // argument of EnableNetwork switches the other networks off.
            var wifi = (Android.Net.Wifi.WifiManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.WifiService);
            wifi.EnableNetwork(wifi.AddNetwork(new Android.Net.Wifi.WifiConfiguration { Ssid = "\"" + ssid + "\"" }), true);
        }

        private static AndroidHost ConnectNordeVio()
        {
            // The power tool showing its "on" icon is what this helper waits for before handing
            // the host to the test.
            var host = AndroidHost.Start("NordeVio");
            host.Send("tap ToolWifi");
            Assert.True(host.WaitUntil(s => s.Contains("[ToolPower: ic_power_switch_on]"), Wait), host.Screen());
            return host;
        }

        [Fact]
        public void ThemeTilesApplyColoursAndTheNextStartKeepsThem()
        {
            // Meteor sets the theme. The loop then checks that both apps start with the playa
            // colours, because they share the stored "theme" property in the same data folder.
            var host = AndroidHost.Start("Meteor");
            host.Send("tap ic_settings");
            host.Send("tap themes_dark");
            Assert.Equal(Color.FromHex("1b2836"), Resource("zallazoColorBackground"));
            Assert.Equal("dark", Property("theme"));
            host.Send("tap Playa");
            Assert.Equal(Color.FromHex("FFF0AA"), Resource("zallazoColorBackground"));
            Assert.Equal(Color.FromHex("5472C0"), Resource("zallazoTitle"));
            Assert.Equal("playa", Property("theme"));

            foreach (var app in new[] { "Meteor", "NordeVio" })
            {
                // Clears the static theme, so the colours can only come from the stored property.
                NewProcess();
                AndroidHost.Start(app);
                Assert.Equal(Color.FromHex("FFF0AA"), Resource("zallazoColorBackground"));
                Assert.Equal(Color.FromHex("56BAEC"), Resource("zallazoColorCell"));
            }
        }

        [Fact]
        public void MeteorSettingsShowTheAppVersionAndKeepOnlyBluetooth()
        {
            var host = AndroidHost.Start("Meteor");
            // Stored as true before the page opens; the assertion at the end shows the page sets
            // it back to false in Meteor.
            MainLoop.Instance.Run(() => ConfigurationController.SetProperties("searchModWifi", true));   // left from an earlier use
            var screen = host.Send("tap ic_settings");
            Assert.Equal("Meteor_Xamarin.Droid", Xamarin.Essentials.Platform.AppAssembly.GetName().Name);
            // The label begins with ten spaces, then the version from VersionTracking.
            Assert.Contains("Label setting_app_version_text: \"          V" + Xamarin.Essentials.VersionTracking.CurrentVersion + " ZALLAZO (2020)\"", screen);
            foreach (var hidden in new[] { "toggle_mod_button", "connect_ble", "change_name" })
                Assert.DoesNotContain(hidden, screen);
            Assert.Contains("Switch stay_connected_in_background_switch", screen);
            Assert.Equal(false, Property("searchModWifi"));
        }

        [Fact]
        public void NordeVioSettingsKeepTransportButtonsAndStoreTheBackgroundSwitch()
        {
            var host = AndroidHost.Start("NordeVio");
            var screen = host.Send("tap ToolSettings");
            Assert.Contains("Label toggle_mod_button_wifi: \"Switch to Wi-Fi\" [tap]", screen);
            Assert.Contains("Label connect_ble: ", screen);
            Assert.Contains("Switch stay_connected_in_background_switch: off", screen);

            // The switch is stored in the properties at once. The following start reuses the same
            // data folder, so the switch comes back on.
            host.Send("set stay_connected_in_background_switch on");
            Assert.Equal(true, Property("backgroundStayConnected"));
            host = AndroidHost.Start("NordeVio");
            Assert.Contains("Switch stay_connected_in_background_switch: on", host.Send("tap ToolSettings"));
        }

        [Theory]
        [InlineData("SettingsPage")]
        [InlineData("VelviriaSettingsPage")]   // the settings page (gear) is never built in this start
        public void DebugMenuOpensAfterTenTapsAndTheNextStartShowsTheDebugButton(string page)
        {
            var host = AndroidHost.Start("NordeVio");
            // The debug button is absent before the menu is unlocked.
            Assert.DoesNotContain("PressMeButton", host.Screen());
            OpenSettings(host, page);
            OpenDebugMenu(host);
            host.Send("set debug_show_debug_button_switch on");
            // Back from the debug menu returns to whichever page opened it.
            Assert.Contains("(" + page + ")", host.Send("back"));

            // The pages read the flags when they are built: a new start, as a new process.
            NewProcess();
            host = AndroidHost.Start("NordeVio");
            Assert.Contains("Button PressMeButton: \"I was just clicked!\"", host.Send("tap PressMeButton"));
        }

        [Fact]
        public void ShowEverythingIsKeptForTheNextStartWhereTheElectrolysisSetpointWrites()
        {
            // A METEOR2 device takes the place of the default "wil".
            Environment.SetEnvironmentVariable("POOL_BLE_DEVICES", "meteor2");
            var host = AndroidHost.Start("Meteor");
            host.Send("tap ic_settings");
            OpenDebugMenu(host);
            host.Send("set debug_show_everything_switch on");

            // The show-everything flag was stored, so the new start shows all five blocks.
            NewProcess();
            host = AndroidHost.Start("Meteor");
            var screen = host.Screen();
            foreach (var block in new[] { "WaterLevel ComponantD", "Electrolyse ComponantE", "ORP ComponantF", "pH ComponantG", "pH ComponantJ" })
                Assert.Contains(block, screen);
            // On a METEOR2 (time setpoint shown) whose status 1 gives the pH+ mode, the setpoint slider writes.
            host.Send("tap ic_search_ble");
            // Waits for both the connected screen and the app's permission flag to write to the
            // device.
            Assert.True(host.WaitUntil(s => s.StartsWith("== Connected Bluetooth  (MainPage)") && MainWifiController.EnablePermissionToWriteOnZALLAZODevices, Wait), host.Screen());
            host.Settle();
            host.Send("set ComponantE/SliderCustom 10");
            // The slider value 10 must reach the device as the write {"ep":10}.
            Assert.True(host.WaitUntil(_ => Written().Contains("{\"ep\":10}"), Wait), string.Join("\n", Written()));
        }

        [Fact]
        public void RenameWritesTheDeviceNameCharacteristicInDevelopmentBuilds()
        {
            DebugController.enable_features_in_development = true;   // the page keeps change_name only then
            var host = ConnectNordeVio();
            host.Send("tap ToolSettings");
            // The entry is prefilled with the connected device's name. Annuler goes back without
            // writing, so only the later Valider write is expected.
            Assert.Contains("Entry new_name: \"Ixrinix WiL Sim\"", host.Send("tap change_name"));
            Assert.Contains("(SettingsPage)", host.Send("tap Annuler"));
            host.Send("tap change_name");
            host.Send("set new_name Pool Lights");
            Assert.Contains("(SettingsPage)", host.Send("tap Valider"));
            // 00002a00-0000-1000-8000-00805f9b34fb is the standard Bluetooth Device Name
            // characteristic; exactly one write to it must appear.
            lock (SimulatedRadio.Writes)
                Assert.Equal(new[] { "Pool Lights" }, SimulatedRadio.Writes.Where(w => w.Characteristic == new Guid("00002a00-0000-1000-8000-00805f9b34fb")).Select(w => w.Text));
        }

        [Fact]
        public void WifiCredentialsAreSentOverBluetoothSavedAndPickedAgain()
        {
            var host = ConnectNordeVio();
            // Joined after the start, so the SSID shown comes from the network manager rather than
            // the start-up variable.
            PhoneJoins("HomeNet-5G");
            host.Send("tap ToolSettings");
            var screen = host.Send("tap connect_ble");
            Assert.Contains("Entry wifi_ssid: \"HomeNet-5G\"", screen);
            Assert.Contains("{\"projecteur\":251}", Written());
            host.Send("set wifi_password secret123");
            Assert.True(host.WaitUntil(_ => Log().Last(l => l.StartsWith("[loading")) == "[loading-hidden]", Wait));   // that write's loading is down
            lock (Acr.UserDialogs.UserDialogs.Log) Acr.UserDialogs.UserDialogs.Log.Clear();
            // Declining the 5 GHz prompt sends nothing and takes the loading down at once (not at the 30 s watchdog).
            host.Send("answer no");
            // "answer no" was queued before this tap, so it answers the 5 GHz prompt that the tap
            // raises.
            host.Send("tap wifi_send");
            // SkipWhile keeps only the lines from the prompt onward, so a loading line hidden
            // before the prompt does not count.
            Assert.True(host.WaitUntil(_ => Log().SkipWhile(l => !l.StartsWith("[confirm] ")).Contains("[loading-hidden]"), TimeSpan.FromSeconds(5)), string.Join("\n", Log()));
            Assert.DoesNotContain(Written(), w => w.StartsWith("{ssid:"));
            host.Send("answer yes");
            host.Send("tap wifi_send");
            // The credentials go out unquoted, as {ssid:...,pwd:...}.
            Assert.True(host.WaitUntil(_ => Written().Contains("{ssid:HomeNet-5G,pwd:secret123}"), Wait), string.Join("\n", Written()));
            Assert.Contains(Log(), l => l.StartsWith("[confirm] ") && l.Contains("5 GHz"));
            // The button offering Bluetooth means the app has switched to Wi-Fi mode, and the
            // stored searchModWifi says the same.
            Assert.True(host.WaitUntil(s => s.Contains("toggle_mod_button_ble"), Wait), host.Screen());
            Assert.Equal(true, Property("searchModWifi"));
            // 15 s later the Wi-Fi search runs (no Wi-Fi projector answers here).
            Assert.True(host.WaitUntil(_ => Log().SkipWhile(l => l != "[loading] Scanning...").Contains("[loading-hidden]"), Wait), host.Screen());

            // Back in Bluetooth mode on another network: the saved credentials are offered.
            PhoneJoins("Other");
            // Stored as false so the next start searches over Bluetooth again.
            MainLoop.Instance.Run(() => ConfigurationController.SetProperties("searchModWifi", false));
            host = ConnectNordeVio();
            host.Send("tap ToolSettings");
            // On the "Other" network the password starts empty. Picking the saved network fills
            // both fields from the credentials saved earlier.
            Assert.Contains("Entry wifi_password: \"\"", host.Send("tap connect_ble"));
            host.Send("tap picker_button");
            screen = host.Send("pick picker HomeNet-5G");
            Assert.Contains("Entry wifi_ssid: \"HomeNet-5G\"", screen);
            Assert.Contains("Entry wifi_password: \"secret123\"", screen);
        }

        [Fact]
        public void WifiCredentialsFromTheVelviriaSettingsPageStartTheWifiSearch()
        {
            var host = ConnectNordeVio();
            PhoneJoins("HomeNet");
            OpenSettings(host, "VelviriaSettingsPage");   // the settings page (gear) is never built in this start
            host.Send("tap connect_ble");   // a new Bluetooth search first
            Assert.True(host.WaitUntil(s => s.Contains("Entry wifi_ssid: \"HomeNet\""), Wait), host.Screen());
            host.Send("set wifi_password secret123");
            lock (Acr.UserDialogs.UserDialogs.Log) Acr.UserDialogs.UserDialogs.Log.Clear();
            host.Send("tap wifi_send");
            Assert.True(host.WaitUntil(_ => Written().Contains("{ssid:HomeNet,pwd:secret123}"), Wait), string.Join("\n", Written()));
            // 15 s later the Wi-Fi search runs (no Wi-Fi projector answers here).
            Assert.True(host.WaitUntil(_ => Log().SkipWhile(l => l != "[loading] Wi-Fi is starting").SkipWhile(l => l != "[loading] Scanning...").Contains("[loading-hidden]"), Wait), host.Screen());
            Assert.DoesNotContain("(InfoWifiPopup)", host.Screen());   // the association closed it
        }
    }
}
