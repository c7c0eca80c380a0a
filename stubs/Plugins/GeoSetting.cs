// Shared by the geolocation stand-ins (XLabs Geolocator, Plugin.Geolocator, Xamarin.Essentials
// Geolocation): the phone's position, read from the POOL_GEO_POSITION setting.
using System;
using System.Globalization;

namespace PoolStubs
{
    internal static class GeoSetting
    {
        public const string Variable = "POOL_GEO_POSITION";
        public const string Default = "48.8566,2.3522";

        /// <summary>"lat,lon" from POOL_GEO_POSITION (default Paris).</summary>
        public static void Read(out double latitude, out double longitude)
        {
            string text = Environment.GetEnvironmentVariable(Variable);
            if (string.IsNullOrWhiteSpace(text))
                text = Default;
            string[] parts = text.Split(',');
            if (parts.Length != 2
                || !double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out latitude)
                || !double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out longitude))
                throw new FormatException(Variable + " must be \"lat,lon\", got \"" + text + "\"");
        }
    }
}
