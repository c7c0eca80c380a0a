// The Ixrinix WiL projector's BLE jobs, each from the app's start in the host in process,
// against the simulated "wil" controller (stubs/Plugins/BLE/ble-devices.json: C1 frames version, date, status FE120E18).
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
    /// Same collection as the Meteor tests, so the two classes never run at the same time on the
    /// shared statics.
    /// </summary>
    [Collection("host")]
    public class NordeVioBleTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);

        public NordeVioBleTests()
        {
            Environment.SetEnvironmentVariable("POOL_APP_DATA", Path.Combine(Path.GetTempPath(), "pool-apps-tests-nordevio-ble"));
            // Every test here talks to the single simulated "wil" controller.
            Environment.SetEnvironmentVariable("POOL_BLE_DEVICES", "wil");
        }

        public void Dispose() => Environment.SetEnvironmentVariable("POOL_BLE_DEVICES", null);

        /// <summary>Starts NordeVio as a new process would (the debug menu and the frozen colour are statics), taps search
        /// and waits for the projector's status.</summary>
        private static AndroidHost StartAndConnect()
        {
            SimulatedRadio.Reset();
            var host = AndroidHost.Start("NordeVio");
            // The firmware strings and the frozen colour are reset on the app's main loop, so the
            // values checked later can only come from this connection's frames.
            MainLoop.Instance.Run(() =>
            {
                MainWifiController.popupSecretDebugMenu.FirmwareVersion = "NULL";
                MainWifiController.popupSecretDebugMenu.FirmwareTime = "NULL";
                MainWifiController.FreezeFavoriteColor = 0;
            });
            // Connects through the Wi-Fi tool and waits for the icons that status FE120E18 sets:
            // power on and brightness medium-high.
            host.Send("tap ToolWifi");
            Assert.True(host.WaitUntil(s => s.Contains("[ToolPower: ic_power_switch_on]") && s.Contains("light_brightness: ic_brightness_medium_high"), Wait), host.Screen());
            host.Settle();
            // Writes made while connecting are dropped, so each test sees only the writes from its
            // own taps.
            lock (SimulatedRadio.Writes) SimulatedRadio.Writes.Clear();
            return host;
        }

        private static string[] Written()
        {
            // Each entry is prefixed with the device name, so the tests also check which
            // controller got the write.
            lock (SimulatedRadio.Writes) return SimulatedRadio.Writes.Select(w => w.Device + ": " + w.Text).ToArray();
        }

        [Fact]
        public void SearchConnectsAndFramesReachTheIconsAndDebugMenu()
        {
            var host = StartAndConnect();
            var screen = host.Screen();
            Assert.StartsWith("== Connected Bluetooth  (MainPage)", screen);
            Assert.Contains("Image light_speed: ic_light_speed_medium", screen);   // status FE 12 0E 18: on, show 18, brightness 2, speed 1
            Assert.Contains("Image light_freeze: ic_freeze_color", screen);          // shown during a show
            var tiles = MainLoop.Instance.Run(() => MainWifiController.WifiController.DeviceWifiListVM.Characteristic1);   // light_parade (18) highlighted
            Assert.NotEqual(Color.Transparent, MainLoop.Instance.Run(() => tiles.backgroundcolor_colors_parade));
            Assert.Equal(Color.Transparent, MainLoop.Instance.Run(() => tiles.backgroundcolor_white));
            // Both strings are built from the version and date frames, and they replace the "NULL"
            // values set in StartAndConnect.
            Assert.Equal("Device : W\nVersion : 1A2", MainWifiController.popupSecretDebugMenu.FirmwareVersion);
            Assert.Equal("Device : W\nTime : 24/15/03", MainWifiController.popupSecretDebugMenu.FirmwareTime);
        }

        [Fact]
        public void PowerWritesItsToggle()
        {
            var host = StartAndConnect();
            host.Send("tap ToolPower");
            // A single tap writes one command, 254, which is FE in hex.
            Assert.Equal(new[] { "Ixrinix WiL Sim: {\"projecteur\":254}" }, Written());
        }

        [Fact]
        public void TilesWriteTheirCodes()
        {
            var host = StartAndConnect();
            foreach (var tile in new[] { "light_white_warm", "light_red", "light_rand2", "light_freeze", "light_fav" })
                host.Send("tap " + tile);
            // Each tile writes its own decimal code, in the order of the taps.
            Assert.Equal(new[] { "0", "8", "22", "26", "11" }.Select(c => "Ixrinix WiL Sim: {\"projecteur\":" + c + "}"), Written());
        }

        [Fact]
        public void BrightnessAndSpeedMenusWriteTheirLevels()
        {
            var host = StartAndConnect();
            host.Send("tap light_brightness");
            host.Send("tap light_brightness_1");
            host.Send("tap light_speed");
            host.Send("tap light_speed_3");
            // 12 and 25 are hex C and 19, the lowest brightness code and the highest speed code
            // that the WiL stub applies.
            Assert.Equal(new[] { "12", "25" }.Select(c => "Ixrinix WiL Sim: {\"projecteur\":" + c + "}"), Written());
        }
    }
}
