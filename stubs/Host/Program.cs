// The host program (stands in for Android and the phone's screen): `Host NordeVio|Meteor` starts the app,
// prints the page in front after each step and reads inputs from standard input (see AndroidHost.Help).
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !AndroidHost.Heads.ContainsKey(args[0]))
            {
                Console.WriteLine("usage: Host NordeVio|Meteor");
                return 2;
            }
            var host = AndroidHost.Start(args[0]);
            Console.Write(host.Send("show"));
            Console.WriteLine(AndroidHost.Help);
            string line;
            while (!host.Finished && (line = Console.ReadLine()) != null)
                Console.Write(host.Send(line));
            Environment.Exit(0);   // the app's process ends, as on Android: the Wi-Fi reader thread (Rc_Wifi_Xamarin.Droid's TcpUdp) does not keep it
            return 0;
        }
    }
}
