// The weather jobs, each from Meteor's start in the host in process: the Temperature block against the
// weather stand-in (stubs/WeatherServer, places in its weather.json) and the position setting POOL_GEO_POSITION.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Host;
using Library_Wifi_Xamarin.Controllers;
using Stubs.Weather;
using Xamarin.Forms;
using Xunit;
using Geolocator = XLabs.Platform.Services.Geolocation.Geolocator;
using IGeolocator = XLabs.Platform.Services.Geolocation.IGeolocator;

namespace Tests
{
    /// <summary>No test calls the weather host the code names: every test of this assembly gets the stand-in.</summary>
    internal static class WeatherStandIn
    {
        public static WeatherServer Server { get; private set; }

        [ModuleInitializer]
        internal static void Start()
        {
            Server = new WeatherServer();
            Environment.SetEnvironmentVariable("POOL_WEATHER_URL", Server.Url);
            // No test sends a discovery probe to 255.255.255.255, even from a search still running after its test.
            Environment.SetEnvironmentVariable("POOL_UDP_BROADCAST", "127.255.255.255");
            // The app blocks pool threads (.Result, Thread.Sleep) while the in-process device stand-ins answer on the pool.
            System.Threading.ThreadPool.SetMinThreads(64, 64);
        }
    }

    [Collection("host")]
    public class WeatherTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
        private readonly WeatherServer server = WeatherStandIn.Server;

        public WeatherTests()
        {
            Environment.SetEnvironmentVariable("POOL_APP_DATA", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pool-apps-tests"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("POOL_WEATHER_URL", server.Url);
            Environment.SetEnvironmentVariable("POOL_GEO_POSITION", null);
        }

        /// <summary>Starts Meteor at the position given, with what a new process has: the app keeps its location,
        /// the once-only weather flag and the geolocator in statics, which an earlier start in this process set.</summary>
        private static AndroidHost StartMeteor(string position)
        {
            Environment.SetEnvironmentVariable("POOL_GEO_POSITION", position);
            if (Xamarin.Forms.Application.Current != null)
                MainLoop.Instance.Run(() =>
                {
                    DependencyService.RegisterSingleton<IGeolocator>(new Geolocator());
                    MainWifiController.Location = new LocationController();
                });
            WeatherController.Refreshed = false;
            return AndroidHost.Start("Meteor");
        }

        private int Asked(string lat, string lon) =>
            server.Requests.ToList().Count(r => r.Contains("lat=" + lat + "&lon=" + lon + "&"));

        [Fact]
        public void BlockShowsTheWeatherAtThePosition()
        {
            var host = StartMeteor("43.2965,5.3698");   // Marseille: 301.35 K, 38 %, wind 7.2, few clouds
            Assert.True(host.WaitUntil(s => s.Contains("Label: \"28.2°C\""), Wait), host.Screen());
            Assert.True(Asked("43.2965", "5.3698") > 0);

            var screen = host.Send("tap TemperaturePart");
            foreach (var text in new[] { "\"Marseille\"", "Image: ic_02d", "\"Clouds (few clouds)\"", "\"11.6 km/h\"", "\"38 %\"", "\"Sunrise: ", "\"Sunset: " })
                Assert.Contains(text, screen);
        }

        [Fact]
        public void RefreshAsksAgain()
        {
            var host = StartMeteor("48.8566,2.3522");   // Paris: 293.15 K
            Assert.True(host.WaitUntil(s => s.Contains("Label: \"20°C\""), Wait), host.Screen());
            host.Send("tap TemperaturePart");

            Environment.SetEnvironmentVariable("POOL_GEO_POSITION", "51.5074,-0.1278");   // now in London
            int before = Acr.UserDialogs.UserDialogs.Log.Count;
            host.Send("tap WeaterRefresh");
            Assert.True(host.WaitUntil(s => s.Contains("\"London\""), Wait), host.Screen());
            Assert.Contains("\"Rain (light rain)\"", host.Screen());
            Assert.Contains("\"81 %\"", host.Screen());
            Assert.Equal(1, Asked("51.5074", "-0.1278"));
            var log = Acr.UserDialogs.UserDialogs.Log.Skip(before).ToList();
            Assert.Contains(log, l => l.StartsWith("[loading] "));
            Assert.Equal("[loading-hidden]", log.Last());
        }

        [Fact]
        public void FoldAndUnfold()
        {
            var host = StartMeteor("48.8566,2.3522");
            Assert.True(host.WaitUntil(s => s.Contains("\"20°C\""), Wait), host.Screen());
            var screen = host.Send("show");
            Assert.Contains("Image WeaterUnfold: ic_unfold", screen);
            Assert.DoesNotContain("WeaterPart", screen);
            Assert.DoesNotContain("WeaterRefresh", screen);

            screen = host.Send("tap TemperaturePart");
            Assert.Contains("Image WeaterFold: ic_fold", screen);
            Assert.Contains("Image WeaterRefresh: ic_autorenew [tap]", screen);
            Assert.Contains("StackLayout WeaterPart", screen);
            Assert.Contains("\"Paris\"", screen);
            Assert.DoesNotContain("WeaterUnfold", screen);

            screen = host.Send("tap TemperatureIcon");
            Assert.Contains("Image WeaterUnfold: ic_unfold", screen);
            Assert.DoesNotContain("WeaterPart", screen);
            Assert.DoesNotContain("WeaterRefresh", screen);
        }

        [Fact]
        public void ServerDownShowsTheError()
        {
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            Environment.SetEnvironmentVariable("POOL_WEATHER_URL", "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
            closed.Stop();

            var host = StartMeteor("48.8566,2.3522");
            host.Send("tap TemperaturePart");
            // GetDataFromService returns null on the refused connection: the title says so, the values stay empty.
            Assert.True(host.WaitUntil(s => s.Contains("\"Weather response error\""), Wait), host.Screen());
            Assert.False(MainWifiController.Location.Weather.IsWeatherOk);
            Assert.DoesNotContain("°C\"", host.Screen());
        }
    }
}
