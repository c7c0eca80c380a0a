// Command-line front of the Wi-Fi controller stand-in: `WifiDevice [id] [ip] [data file]` (defaults: wil 127.0.0.2,
// wifi-devices.json). Standard input: "close" (the device drops the TCP connection), "push" (push the state now),
// "state" (print it), "quit". Without a terminal it serves until Ctrl+C.
using System;
using System.Threading;

namespace Stubs.WifiDevice
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (var device = WifiDevice.Load(args.Length > 0 ? args[0] : "wil", args.Length > 1 ? args[1] : "127.0.0.2",
                args.Length > 2 ? args[2] : null).Start())
            {
                var done = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
                string line;
                while (!done.IsSet && (line = Console.ReadLine()) != null)
                {
                    switch (line.Trim())
                    {
                        case "close": device.CloseConnections(); break;
                        case "push": device.Push(); break;
                        case "state": Console.WriteLine(device.StateMessage()); break;
                        case "quit": done.Set(); break;
                    }
                }
                done.Wait();
            }
        }
    }
}
