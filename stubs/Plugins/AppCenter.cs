// Stands in for Microsoft.AppCenter (+ .Analytics, .Crashes): Start records and prints the services
// started; nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private static readonly List<Type> Services = new List<Type>();

        public static string AppSecret { get; private set; }

        public static IReadOnlyList<Type> StartedServices
        {
            get { lock (Services) return Services.ToArray(); }
        }

        /// <summary>
        /// Only records and prints here, whereas the real Start configures the SDK with the secret
        /// and starts each service.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            lock (Services)
            {
                AppSecret = appSecret;
                foreach (Type service in services)
                    if (!Services.Contains(service))
                        Services.Add(service);
            }
            Console.WriteLine("[appcenter] started " + string.Join(", ", services.Select(s => s.Name)) + " (sent nowhere)");
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}
