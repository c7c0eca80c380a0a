// The Wi-Fi jobs, each from NordeVio's start in the host in process, against the Wi-Fi controller stand-in
// (stubs/WifiDevice) on loopback: discovery probes go to POOL_UDP_BROADCAST=127.255.255.255, devices serve 127.0.0.x.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Host;
using Library_Wifi_Xamarin.Controllers;
using Plugin.BLE;
using Stubs.WifiDevice;
using Xunit;

namespace Tests
{
    [Collection("host")]
    public class WifiTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);
        private readonly List<WifiDevice> devices = new List<WifiDevice>();

        public WifiTests()
        {
            Environment.SetEnvironmentVariable("POOL_APP_DATA", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pool-apps-tests-wifi"));
        }

        public void Dispose()
        {
            devices.ForEach(d => d.Dispose());
            // The app drops its BLE link: the next start has none, as a new process.
            MainLoop.Instance.Run(() => MainWifiController.BleController.DeviceBleListVM.DisconnectAllDevices());
            Thread.Sleep(1000);   // the app's reader sees the connection end before the next app starts
        }

        private WifiDevice Device(string id, string ip)
        {
            var device = WifiDevice.Load(id, ip).Start();
            devices.Add(device);
            return device;
        }

        /// <summary>Starts NordeVio in the transport given (the stored property the settings switch sets).</summary>
        private static AndroidHost Start(bool wifi)
        {
            var host = AndroidHost.Start("NordeVio");
            MainLoop.Instance.Run(() =>
            {
                ConfigurationController.SetProperties("searchModWifi", wifi);
                MainWifiController.FreezeFavoriteColor = 0;   // as in a new process (a transport switch sets it)
            });
            return host;
        }

        private static AndroidHost StartAndConnect()
        {
            var host = Start(wifi: true);
            host.Send("tap ToolWifi");
            Assert.True(host.WaitUntil(s => s.StartsWith("== Connected Wifi ") && s.Contains("[ToolPower: ic_power_switch_on]"), Wait), host.Screen());
            return host;
        }

        /// <summary>True once the screen holds the text and the spinner of the last command is gone.</summary>
        private static Func<string, bool> Shows(string text) => s => s.Contains(text) && !MainWifiController.isLoading;

        [Fact]
        public void SearchConnectsToTheOnlyProjectorAndShowsItsState()
        {
            Device("wil", "127.0.0.2");   // pushes "5 E 18 FE": purple, brightness 2, speed 1, on
            var host = StartAndConnect();
            Assert.True(host.WaitUntil(Shows("light_brightness: ic_brightness_medium_high"), Wait), host.Screen());   // the pushed state
            var screen = host.Screen();
            Assert.Contains("light_speed: ic_light_speed_medium", screen);
            Assert.Contains("light_purple: ic_projector_purple.png", screen);
            // The tile of the pushed colour is highlighted (its background), the others not.
            var tiles = MainLoop.Instance.Run(() => MainWifiController.WifiController.DeviceWifiListVM.Characteristic1);
            Assert.NotEqual(Xamarin.Forms.Color.Transparent, tiles.backgroundcolor_purple);
            Assert.Equal(Xamarin.Forms.Color.Transparent, tiles.backgroundcolor_red);
        }

        [Fact]
        public void PowerColourBrightnessAndSpeedGoOverTcp()
        {
            var device = Device("wil", "127.0.0.2");
            var host = StartAndConnect();

            host.Send("tap light_red");
            Assert.True(host.WaitUntil(_ => MainLoop.Instance.Run(() => MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.color_nr) == 8 && !MainWifiController.isLoading, Wait));
            host.Send("tap light_brightness");
            host.Send("tap light_brightness_4");
            Assert.True(host.WaitUntil(Shows("light_brightness: ic_brightness_high "), Wait), host.Screen());
            host.Send("tap light_speed");
            host.Send("tap light_speed_3");
            Assert.True(host.WaitUntil(Shows("light_speed: ic_light_speed_fast "), Wait), host.Screen());
            host.Send("tap ToolPower");
            Assert.True(host.WaitUntil(Shows("[ToolPower: ic_power_switch_off]"), Wait), host.Screen());
            Assert.Contains("light_red: ic_projector_red_disabled.png", host.Screen());
            lock (device.Commands)
                Assert.Equal(new[] { "{\"projecteur\":8}", "{\"projecteur\":F}", "{\"projecteur\":19}", "{\"projecteur\":FFFFFFFF}" }, device.Commands);
        }

        [Fact]
        public void TwoProjectorsShowThePickerAndTheChosenOneConnects()
        {
            Device("wil", "127.0.0.2");
            var second = Device("wil2", "127.0.0.3");   // pushes "2 C 17 FF": off
            var host = Start(wifi: true);
            host.Send("tap ToolWifi");
            Assert.True(host.WaitUntil(s => s.Contains("WifiEquipmentPicker") && s.Contains("\"127.0.0.2\"") && s.Contains("\"127.0.0.3\""), Wait), host.Screen());
            host.Send("tap Ixrinix WiL 2");
            Assert.True(host.WaitUntil(s => s.StartsWith("== Connected Wifi ") && s.Contains("[ToolPower: ic_power_switch_off]"), Wait), host.Screen());
            Assert.DoesNotContain("WifiEquipmentPicker", host.Screen());
            Assert.Equal(1, second.ConnectionCount);
        }

        [Fact]
        public void MeteorOverWifiTakesCommands()
        {
            var device = Device("meteor", "127.0.0.2");
            Start(wifi: true);   // the stored transport
            var host = AndroidHost.Start("Meteor");
            host.Send("tap ic_search_wifi.png");
            Assert.True(host.WaitUntil(s => s.StartsWith("== Connected Wifi ") && s.Contains("Picker_4_Fct_Modes: \"PROG\""), Wait), host.Screen());   // a frame is decoded
            host.Send("pick Filtration/Picker_4_Fct_Modes ON");
            Assert.True(host.WaitUntil(_ => { lock (device.Commands) return device.Commands.Contains("{\"m1\":[0,1]}"); }, Wait), host.Screen());
        }

        [Fact]
        public void NoProjectorEndsInUnsuccessfulSearch()
        {
            var host = Start(wifi: true);
            host.Send("tap ToolWifi");
            Assert.True(host.WaitUntil(s => s.StartsWith("== No device found on this Wi-Fi network "), Wait), host.Screen());
        }

        [Fact]
        public void ProjectorClosingTheConnectionIsShown()
        {
            var device = Device("wil", "127.0.0.2");
            var host = StartAndConnect();
            device.CloseConnections();
            Assert.True(host.WaitUntil(s => s.StartsWith("== Connection lost ") && s.Contains("light_red: ic_projector_red_disabled.png"), Wait), host.Screen());
        }

        [Theory]
        [InlineData("SettingsPage")]
        [InlineData("VelviriaSettingsPage")]
        public void SettingsSwitchTheTransportToWifiAndBack(string settings)
        {
            var device = Device("wil", "127.0.0.2");
            SimulatedRadio.Reset();
            var host = Start(wifi: false);   // the WiL simulator is in Bluetooth range (POOL_BLE_DEVICES default)
            host.Send("tap ToolWifi");
            Assert.True(host.WaitUntil(s => s.StartsWith("== Connected Bluetooth "), Wait), host.Screen());

            SettingsTests.OpenSettings(host, settings);
            host.Send("tap toggle_mod_button_wifi");
            host.Send("answer yes");   // {"projecteur":250} over Bluetooth, a wait, then the Wi-Fi search
            Assert.True(host.WaitUntil(s => s.StartsWith("== Connected Wifi ") && s.Contains("[ToolWifi: ic_search_wifi.png]"), Wait), host.Screen());
            lock (SimulatedRadio.Writes)
                Assert.Contains(SimulatedRadio.Writes, w => w.Text == "{\"projecteur\":250}");

            SettingsTests.OpenSettings(host, settings);
            host.Send("tap toggle_mod_button_ble");
            host.Send("answer yes");   // "C" three times over UDP, a wait, then the Bluetooth search
            Assert.True(host.WaitUntil(s => s.StartsWith("== Connected Bluetooth ") && s.Contains("[ToolWifi: ic_search_ble.png]"), Wait), host.Screen());
            lock (device.Datagrams)
                Assert.Equal(3, device.Datagrams.Count(d => d == "C"));
        }
    }
}
