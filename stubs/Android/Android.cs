// Stands in for Mono.Android (Xamarin.Android's binding of the Android API): only the members Rc_Wifi_Xamarin.Droid and NordeVio.Droid
// call. The host program (stubs/Host) plays the Android system: it creates the [Application] and the
// activities and answers Context.StartActivity through Context.StartActivityHandler.
using System;
using System.Collections.Generic;

namespace Java.Lang
{
    /// <summary>Base of what Context.GetSystemService returns.</summary>
    public class Object
    {
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public static class ResourceIdManager
    {
        /// <summary>On a phone this rewrites library resource ids to the app's; here the ids are final as generated.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.OS
{
    /// <summary>Saved activity state; nothing is ever saved here, so it is always empty.</summary>
    public class Bundle
    {
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
    }
}

namespace Android.Views
{
    /// <summary>The native view of a Forms element (see Xamarin.Forms.Forms.ViewInitialized).</summary>
    public class View
    {
        public string ContentDescription { get; set; }
    }
}

namespace Android.Widget
{
    /// <summary>Only present so `using Android.Widget` compiles (NordeVio.Droid LocationManagerZALLAZO imports it).</summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace Android.Content.Res
{
    /// <summary>Only present so `using Android.Content.Res` compiles (NordeVio.Droid LocationManagerZALLAZO imports it).</summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }
}

namespace Android.Content
{
    public class Intent
    {
        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public string Action { get; }

        /// <summary>The activity class the intent names, or null for an action intent.</summary>
        public Type Component { get; }
    }

    public class Context : Java.Lang.Object
    {
        public const string LocationService = "location";
        public const string WifiService = "wifi";

        /// <summary>Set by the host (the Android system): starts what an intent names.</summary>
        public static Action<Intent> StartActivityHandler { get; set; }

        private static readonly Dictionary<string, Java.Lang.Object> Services = new Dictionary<string, Java.Lang.Object>
        {
            { LocationService, new Android.Locations.LocationManager() },
            { WifiService, new Android.Net.Wifi.WifiManager() },
        };

        public Context ApplicationContext => Android.App.Application.Context;

        public Java.Lang.Object GetSystemService(string name)
        {
            Java.Lang.Object service;
            return Services.TryGetValue(name, out service) ? service : null;
        }

        public void StartActivity(Intent intent)
        {
            if (StartActivityHandler != null)
                StartActivityHandler(intent);
            else
                Console.WriteLine("[activity] " + (intent.Component?.FullName ?? intent.Action));
        }

        public void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }
    }
}

namespace Android.Locations
{
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";

        /// <summary>The stand-in phone's position always comes from POOL_GEO_POSITION (or its default), so GPS is on.</summary>
        public bool IsProviderEnabled(string provider)
        {
            return provider == GpsProvider;
        }
    }
}

namespace Android.Net.Wifi
{
    public class WifiConfiguration
    {
        public string Ssid { get; set; }
        public string PreSharedKey { get; set; }
    }

    public class WifiInfo
    {
        public WifiInfo(string ssid)
        {
            SSID = ssid;
        }

        public string SSID { get; }
    }

    /// <summary>
    /// The phone's Wi-Fi: connected to the network named by POOL_WIFI_SSID ("&lt;unknown ssid&gt;" when
    /// unset, as Android reports no network); EnableNetwork switches to a network that AddNetwork added.
    /// </summary>
    public class WifiManager : Java.Lang.Object
    {
        private readonly List<WifiConfiguration> _networks = new List<WifiConfiguration>();
        private string _ssid = Environment.GetEnvironmentVariable("POOL_WIFI_SSID") is string s ? "\"" + s + "\"" : "<unknown ssid>";

        public WifiInfo ConnectionInfo => new WifiInfo(_ssid);

        public int AddNetwork(WifiConfiguration config)
        {
            _networks.Add(config);
            return _networks.Count - 1;
        }

        public bool Disconnect()
        {
            _ssid = "<unknown ssid>";
            return true;
        }

        public bool EnableNetwork(int netId, bool attemptConnect)
        {
            if (netId < 0 || netId >= _networks.Count)
                return false;
            if (attemptConnect)
                _ssid = _networks[netId].Ssid;
            Console.WriteLine("[wifi] connected to " + _ssid);
            return true;
        }

        public bool Reconnect()
        {
            return true;
        }
    }
}
