// Starts each app the way Android starts it, through the host program in process, and checks the first
// screen. The apps keep their state in statics, so these tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using Host;
using Newtonsoft.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Joins the "host" collection shared by the other test classes, so their tests never overlap;
    /// the assembly attribute above also turns off parallel runs.
    /// </summary>
    [Collection("host")]
    public class StartTests
    {
        public StartTests()
        {
            // xUnit builds a new instance for each test, so every test sets the app's data folder
            // to a fixed directory under the temp path before it starts the app.
            Environment.SetEnvironmentVariable("POOL_APP_DATA", Path.Combine(Path.GetTempPath(), "pool-apps-tests"));
        }

        /// <summary>The English text the app ships for a key (Library_Wifi_Xamarin's resources/en.json).</summary>
        private static string English(string key)
        {
            var assembly = typeof(Library_Wifi_Xamarin.Controllers.TranslatorController).Assembly;
            // The resource name is the assembly name plus ".resources.en.json". A wrong name gives
            // a null stream, which the next assertion turns into a clear test failure.
            using var stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".resources.en.json");
            Assert.NotNull(stream);
            var texts = JsonConvert.DeserializeObject<Dictionary<string, string>>(new StreamReader(stream).ReadToEnd());
            // A key missing from the file throws KeyNotFoundException and fails the test.
            return texts[key];
        }

        [Fact]
        public void NordeVioStartsOnMainPage()
        {
            var host = AndroidHost.Start("NordeVio");
            var screen = host.Send("show");

            // The screen's first line is "== ", the title, two spaces and the page type in
            // parentheses. With no device connected, the title is the app's no_connected_device
            // text.
            Assert.StartsWith("== " + English("no_connected_device") + "  (MainPage)", screen);
            Assert.Contains("[ToolPower: ", screen);
            // Only the prefix is checked, because the rest of the icon name varies, such as
            // ic_search_wifi.png in the Wi-Fi tests.
            Assert.Contains("[ToolWifi: ic_search_", screen);
            Assert.Contains("[ToolSettings: ic_settings", screen);
            foreach (var tile in new[] { "light_white", "light_bluedeep", "light_red", "light_green", "light_rand2" })
                Assert.Contains("Image " + tile, screen);

            // A tap on a name that no view has or shows must leave the app on MainPage and get the
            // host's error reply.
            var reply = host.Send("tap no_such_view");
            Assert.Contains("[host] no view named or showing 'no_such_view'", reply);
            Assert.Contains("(MainPage)", reply);

            // The platform services the head registers for Library_Wifi_Xamarin.
            Assert.IsType<Rc_Wifi_Xamarin.Droid.DependencyServices.TcpUdp>(Xamarin.Forms.DependencyService.Get<Library_Wifi_Xamarin.DependencyServices.ITcpUdp>());
            // Assert.IsType needs the exact registered type, so a subclass also fails.
            Assert.IsType<NordeVio.Droid.DependencyServices.LocationManagerZALLAZO>(Xamarin.Forms.DependencyService.Get<Library_Wifi_Xamarin.DependencyServices.ILocationManagerZALLAZO>());
            Assert.NotNull(Xamarin.Forms.DependencyService.Get<XLabs.Platform.Services.Geolocation.IGeolocator>());
        }

        [Fact]
        public void MeteorStartsOnMainPage()
        {
            var host = AndroidHost.Start("Meteor");
            var screen = host.Send("show");

            Assert.StartsWith("== " + English("no_connected_device") + "  (MainPage)", screen);
            Assert.Contains("toolbar: [ic_search_", screen);
            Assert.Contains("[ic_settings", screen);
            foreach (var block in new[] { "Alerts", "Temperature", "Filtration", "Lights", "Aux1", "Aux2" })
                Assert.Contains(block, screen);

            var reply = host.Send("tap no_such_view");
            Assert.Contains("[host] no view named or showing 'no_such_view'", reply);
            Assert.Contains("(MainPage)", reply);
        }
    }
}
