// The BLE jobs of Meteor, each from the app's start in the host in process, against the
// simulated controllers of stubs/Plugins/BLE/ble-devices.json (meteor2, meteor2b: METEOR2, meteor2b's Aux1 from 00:00; meteorxc: METEORXC electrolysis PROG; meteorxc2: REG with ORP, production off; meteorxc3: AUTO from 07:00, 6 h).
using System;
using System.IO;
using System.Linq;
using Host;
using Library_Wifi_Xamarin.Controllers;
using Plugin.BLE;
using Rg.Plugins.Popup.Services;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Sharing the "host" collection with the NordeVio tests makes xUnit run them one at a time,
    /// since they all change process-wide state: environment variables, SimulatedRadio and
    /// MainWifiController's statics.
    /// </summary>
    [Collection("host")]
    public class MeteorBleTests : IDisposable
    {
        /// <summary>
        /// Upper bound for the waits on a connection or a screen; the command waits in Writes use a
        /// shorter 15 seconds.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);

        public MeteorBleTests()
        {
            // xUnit builds a new instance for each test, so every test sets this again before its
            // host starts; the folder differs from the NordeVio tests' folder.
            Environment.SetEnvironmentVariable("POOL_APP_DATA", Path.Combine(Path.GetTempPath(), "pool-apps-tests-meteor-ble"));
        }

        /// <summary>
        /// Clears the device list after each test so that a later test in the collection does not
        /// inherit it.
        /// </summary>
        public void Dispose() => Environment.SetEnvironmentVariable("POOL_BLE_DEVICES", null);

        /// <summary>
        /// devices is a comma-separated list of entry ids, or "none" for no controller in range; it
        /// is set before the radio is reset and the app is started.
        /// </summary>
        private static AndroidHost StartAndSearch(string devices)
        {
            Environment.SetEnvironmentVariable("POOL_BLE_DEVICES", devices);
            SimulatedRadio.Reset();
            var host = AndroidHost.Start("Meteor");
            host.Send("tap ic_search_ble");
            return host;
        }

        /// <summary>
        /// Waits for three things together: the connected header, the given text (which shows that
        /// this controller's frames have arrived) and the write flag; Settle then lets the screen
        /// come to rest before any input.
        /// </summary>
        private static AndroidHost Connected(AndroidHost host, string shown)
        {
            // The app takes commands once its scan has ended (write permission back on), a little after the screen says connected.
            Assert.True(host.WaitUntil(s => s.StartsWith("== Connected Bluetooth  (MainPage)") && s.Contains(shown) && MainWifiController.EnablePermissionToWriteOnZALLAZODevices, Wait), host.Screen());
            host.Settle();
            return host;
        }

        /// <summary>
        /// Copies the written texts under the radio's lock, so the caller gets a snapshot even
        /// while writes are still coming in.
        /// </summary>
        private static string[] Written()
        {
            lock (SimulatedRadio.Writes) return SimulatedRadio.Writes.Select(w => w.Text).ToArray();
        }

        /// <summary>
        /// Checks that the popup shows the translated text for key, then closes it so that later
        /// taps reach the page again.
        /// </summary>
        private static void HelpOpens(AndroidHost host, string icon, string key)
        {
            var screen = host.Send("tap " + icon);
            Assert.Contains("(HelpPopup)", screen);
            Assert.Contains("Label label: \"" + MainWifiController.Translator[key] + "\"", screen);
            host.Send("tap close");
        }

        /// <summary>Sends the input lines and waits for the command they write.</summary>
        private static void Writes(AndroidHost host, string input, string command)
        {
            // One input may hold several host commands separated by "\n", e.g. "tap
            // LightFoldUnfold\ntap light_red" opens the light panel before tapping a tile.
            foreach (var line in input.Split('\n'))
                host.Send(line);
            // Only the presence of command is checked here; on failure the message lists
            // everything written so far.
            Assert.True(host.WaitUntil(_ => Written().Contains(command), TimeSpan.FromSeconds(15)), input + " did not write " + command + "; written: " + string.Join(" ", Written()));
            // The app must finish loading before the next step's input, otherwise that input could
            // be taken while it is still busy; the result of this wait is not asserted.
            host.WaitUntil(_ => !MainWifiController.isLoading, Wait);
        }

        [Fact]
        public void SearchConnectsTheOneMeteorAndItsFramesFillTheBlocks()
        {
            // meteor2 counts as connected once the water-level icon ic_waterlevel_3 is on screen.
            var screen = Connected(StartAndSearch("meteor2"), "ic_waterlevel_3").Screen();
            foreach (var text in new[] { "Picker_4_Fct_Modes: \"PROG\"", "PickerTimeSpan_p1_on: \"08:00\"", "Label: \"(RC+)\"", "PickerTimeSpan_lights_on: \"21:00\"",
                                         "Label: \"Heater\"", "Label ComponantD: \"28\"", "PickerTimeSpan_aux1_on: \"10:00\"", "Label: \"26°C\"", "Label: \"Filling\"",
                                         "Label: \"" + MainWifiController.Translator["alert_w_tmin"] + "\"" })
                Assert.Contains(text, screen);
            Assert.DoesNotContain("Electrolyse", screen);   // model number METEOR2
        }

        [Fact]
        public void TwoInRangeThePickedOneConnects()
        {
            var host = StartAndSearch("meteor2,meteor2b");
            // With two controllers in range, the search ends on a picker page that lists both
            // names instead of connecting.
            Assert.True(host.WaitUntil(s => s.Contains("(VelviriaSettingsPage)") && s.Contains("\"Meteor-Sim\"") && s.Contains("\"Meteor-Sim-2\""), Wait), host.Screen());
            host.Send("tap Meteor-Sim-2");
            // AUTO is meteor2b's mode, so it shows the picked controller's frames and not
            // meteor2's.
            Connected(host, "Picker_4_Fct_Modes: \"AUTO\"");   // meteor2b's filtration mode
            Assert.Contains(Acr.UserDialogs.UserDialogs.Log, l => l.Contains("Connecting: Meteor-Sim-2 "));
        }

        [Fact]
        public void AControllerWhoseAux1StartsAtMidnightTakesCommands()
        {
            var host = Connected(StartAndSearch("meteor2b"), "Picker_4_Fct_Modes: \"AUTO\"");
            Writes(host, "pick Filtration/Picker_4_Fct_Modes ON", "{\"m1\":[0,1]}");   // the guard reads the water temperature
        }

        [Fact]
        public void NoneInRangeEndsInTheNoDeviceMessage()
        {
            var host = StartAndSearch("none");
            Assert.True(host.WaitUntil(s => s.StartsWith("== " + MainWifiController.Translator["no_ble_device_found"] + "  (MainPage)"), Wait), host.Screen());
        }

        [Fact]
        public void Meteor2ControlsWriteTheirCommands()
        {
            var host = Connected(StartAndSearch("meteor2"), "ic_waterlevel_3");
            Assert.Empty(Written());   // nothing is written without an input
            // Times are sent as half-hours: 09:00 becomes 18 as p1's start, 15:00 becomes 30 for
            // p2, and 21:00 becomes 42 for p3; aux1_off 12:00 is the second value, 24, of a1;
            // heater_plus writes 57 and heater_minus then writes 55.
            var steps = new[]
            {
                ("pick Filtration/Picker_4_Fct_Modes ON", "{\"m1\":[0,1]}"), ("pick PickerTimeSpan_p1_on 09:00", "{\"p1\":[18,24]}"),
                ("pick PickerTimeSpan_p2_on 15:00", "{\"p2\":[30,40]}"), ("pick PickerTimeSpan_p3_on 21:00", "{\"p3\":[42,46]}"),
                ("pick Lights/Picker_4_Fct_Modes ON", "{\"m1\":[2,1]}"), ("pick PickerTimeSpan_lights_on 20:00", "{\"pr\":[40,46]}"),
                ("pick Aux1/ComponantA ON", "{\"m2\":[0,1]}"), ("pick PickerTimeSpan_aux1_off 12:00", "{\"a1\":[20,24]}"),
                ("tap heater_plus", "{\"st\":57}"), ("tap heater_minus", "{\"st\":55}"), ("pick Aux2/Picker_2_Fct_Modes ON", "{\"m2\":[2,1]}"),
                ("tap LightFoldUnfold\ntap light_red", "{\"cn\":8}"), ("tap light_parade", "{\"cn\":18}"),
                ("tap light_brightness\ntap light_brightness_1", "{\"c4\":[4,0]}"), ("tap light_speed\ntap light_speed_1", "{\"c4\":[6,0]}"),
            };
            foreach (var (input, command) in steps)
                Writes(host, input, command);
            // The list must match in order and in length, so a duplicate or stray write fails the
            // test.
            Assert.Equal(steps.Select(s => s.Item2), Written());   // each once, nothing else
        }

        [Fact]
        public void PhBlocksShownByTheDebugMenuWriteModeAndSetpoint()
        {
            AndroidHost.Start("Meteor");   // the debug menu's flag is read when the page is built (next start)
            MainWifiController.popupSecretDebugMenu.debug_show_everything = true;   // the pH blocks show only with it
            // The finally block resets the static flag so that later tests do not start with the
            // pH blocks shown.
            try
            {
                var host = Connected(StartAndSearch("meteor2"), "ic_waterlevel_3");
                // Choosing pH- writes mp 1, and the slider below writes its value unchanged as pc.
                Writes(host, "pick ComponantG/Picker_4_pH_Modes pH-", "{\"mp\":1}");
                Writes(host, "set ComponantG/SliderCustom 70", "{\"pc\":70}");   // pH setpoint (also written by the twin pH block)
                HelpOpens(host, "help_ph_phone", "help_xc_ph");
            }
            finally { MainWifiController.popupSecretDebugMenu.debug_show_everything = false; }
        }

        [Fact]
        public void XcElectrolysisWritesItsModeAndProgramAndHelpsOpen()
        {
            // The ORP block is the sign that the XC controller's frames have arrived.
            var host = Connected(StartAndSearch("meteorxc"), "ORP ComponantF");
            Assert.DoesNotContain("WaterLevel", host.Screen());   // model number METEORXC
            Assert.Contains("Label: \"Chlorine production:\"", host.Screen());   // its production bit is set
            Assert.DoesNotContain(MainWifiController.Translator["production_disabled"], host.Screen());
            // Choosing AUTO in the XC electrolysis picker writes m1 with the pair 4, -3.
            Writes(host, "pick components_Picker_6_Fct_Elec_Modes_XC AUTO", "{\"m1\":[4,-3]}");
            // 05:00 is 10 half-hours, the first value of el.
            Writes(host, "pick ComponantE/PickerTimeSpan_p1_on 05:00", "{\"el\":[10,20]}");
            HelpOpens(host, "help_electrolysis_phone_XC", "help_xc_electrolysis");
            HelpOpens(host, "help_orp_phone", "help_xc_orp");
        }

        [Fact]
        public void XcInAutoShowsWhenElectrolysisEnds()
        {
            // Waits until the XC picker shows AUTO, the mode from meteorxc3's frames.
            var screen = Connected(StartAndSearch("meteorxc3"), "Picker_6_Fct_Elec_Modes_XC: \"AUTO\"").Screen();
            // Pump start 07:00 (an odd whole hour) plus 6 hours of production.
            Assert.Contains("Label: \"Start\"\n        Label: \"07:00\"\n        Label: \"End\"\n        Label: \"13:00\"", screen);
        }

        [Fact]
        public void XcOrpSetpointWritesAndALostLinkIsShown()
        {
            // The ORP slider marks the connection; meteorxc2's frames have production off.
            var host = Connected(StartAndSearch("meteorxc2"), "SliderCustom: ");
            Assert.Contains("Label: \"" + MainWifiController.Translator["production_disabled"] + "\"", host.Screen());   // its production bit is clear
            Writes(host, "set ComponantF/SliderCustom 70", "{\"ps\":70}");
            Assert.Contains("(HelpPopup)", host.Send("tap help_orp_phone"));

            host.Send("lose");   // the controller goes out of range
            Assert.True(host.WaitUntil(s => s.StartsWith("== " + MainWifiController.Translator["connection_lost"] + "  (MainPage)"), Wait), host.Screen());
            // After the loss no popup may be left open over the main page.
            Assert.Empty(PopupNavigation.Instance.PopupStack);
            // The projector icon falls back to its disabled image once the link is gone.
            Assert.Equal("ic_projector_white_disabled.png", MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.icon_white);
        }
    }
}
