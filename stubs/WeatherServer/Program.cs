// Command-line front of the weather stand-in: `WeatherServer [port] [data file]`; prints the base address
// to put in POOL_WEATHER_URL and serves until Ctrl+C.
using System;
using System.Threading;

namespace Stubs.Weather
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 0;
            using (var server = new WeatherServer(port, args.Length > 1 ? args[1] : null))
            {
                Console.WriteLine("[weather] listening on " + server.Url + "  (POOL_WEATHER_URL=" + server.Url + ")");
                var done = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
                done.Wait();
            }
        }
    }
}
