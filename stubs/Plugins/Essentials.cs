// Stands in for the Xamarin.Essentials members the code calls, whose netstandard build only throws
// (the platform build supplies them on a phone): SecureStorage (a file under POOL_APP_DATA),
// DeviceInfo.Model, Geolocation (the POOL_GEO_POSITION setting), VersionTracking (the app assembly's
// version) and the exceptions the code catches.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using PoolStubs;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        /// <summary>The app head's assembly, set by the host; VersionTracking reads its version.</summary>
        public static Assembly AppAssembly { get; set; }
    }

    public static class VersionTracking
    {
        /// <summary>The app assembly's informational version (without a "+commit" suffix), else its version.</summary>
        public static string CurrentVersion
        {
            get
            {
                // Xamarin.Essentials reports the installed package's version, but this stub reads
                // the app assembly's version and cuts off any "+suffix", so "1.2.0+abc" gives
                // "1.2.0".
                Assembly app = Platform.AppAssembly ?? Assembly.GetEntryAssembly();
                string version = app.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
                    ?? app.GetName().Version.ToString();
                int plus = version.IndexOf('+');
                return plus < 0 ? version : version.Substring(0, plus);
            }
        }
    }

    /// <summary>
    /// Xamarin.Essentials gives the phone's hardware model, but this stub gives the host OS
    /// description.
    /// </summary>
    public static class DeviceInfo
    {
        /// <summary>The "phone" is this machine.</summary>
        public static string Model => RuntimeInformation.OSDescription;
    }

    /// <summary>
    /// Key/value pairs kept in POOL_APP_DATA/secure-storage.txt (default
    /// $HOME/.local/share/pool-apps), one "base64(key) base64(value)" line each.
    /// </summary>
    public static class SecureStorage
    {
        private static readonly object Sync = new object();

        private static string FilePath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("POOL_APP_DATA");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "pool-apps");
                return Path.Combine(folder, "secure-storage.txt");
            }
        }

        private static Dictionary<string, string> Load()
        {
            var entries = new Dictionary<string, string>();
            if (!File.Exists(FilePath))
                return entries;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] parts = line.Split(' ');
                if (parts.Length == 2)
                    entries[Decode(parts[0])] = Decode(parts[1]);
            }
            return entries;
        }

        private static void Save(Dictionary<string, string> entries)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, entries.Select(e => Encode(e.Key) + " " + Encode(e.Value)));
        }

        /// <summary>
        /// Entries are only base64-encoded, which keeps spaces and line breaks out of the line
        /// format, whereas Xamarin.Essentials encrypts them with the platform key store.
        /// </summary>
        private static string Encode(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        private static string Decode(string text) => Encoding.UTF8.GetString(Convert.FromBase64String(text));

        public static Task<string> GetAsync(string key)
        {
            lock (Sync)
                return Task.FromResult(Load().TryGetValue(key, out string value) ? value : null);
        }

        public static Task SetAsync(string key, string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            lock (Sync)
            {
                var entries = Load();
                entries[key] = value;
                Save(entries);
            }
            return Task.CompletedTask;
        }

        public static void RemoveAll()
        {
            lock (Sync)
            {
                if (File.Exists(FilePath))
                    File.Delete(FilePath);
            }
        }
    }

    public enum GeolocationAccuracy { Default, Lowest, Low, Medium, High, Best }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy)
        {
            DesiredAccuracy = accuracy;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }
    }

    public class Location
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Altitude { get; set; }
    }

    public static class Geolocation
    {
        /// <summary>The POOL_GEO_POSITION setting ("lat,lon"); no altitude.</summary>
        public static Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            // The requested accuracy is ignored, and a malformed setting becomes
            // FeatureNotEnabledException, the exception Xamarin.Essentials throws when location is
            // turned off.
            try
            {
                GeoSetting.Read(out double latitude, out double longitude);
                return Task.FromResult(new Location { Latitude = latitude, Longitude = longitude });
            }
            catch (FormatException e)
            {
                return Task.FromException<Location>(new FeatureNotEnabledException(e.Message));
            }
        }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message) { }
    }

    public class FeatureNotEnabledException : InvalidOperationException
    {
        public FeatureNotEnabledException(string message) : base(message) { }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message) { }
    }
}
