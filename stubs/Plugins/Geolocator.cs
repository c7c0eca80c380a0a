// Stands in for Plugin.Geolocator (Xam.Plugin.Geolocator): CrossGeolocator.Current, always available
// and enabled, reporting the POOL_GEO_POSITION setting.
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;
using PoolStubs;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface IGeolocator
    {
        bool IsGeolocationAvailable { get; }
        bool IsGeolocationEnabled { get; }
        Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false);
    }
}

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        private static readonly Lazy<IGeolocator> Implementation = new Lazy<IGeolocator>(() => new GeolocatorImplementation());

        public static IGeolocator Current => Implementation.Value;
    }

    internal class GeolocatorImplementation : IGeolocator
    {
        public bool IsGeolocationAvailable => true;

        public bool IsGeolocationEnabled => true;

        /// <summary>
        /// Unlike Plugin.Geolocator, this stub ignores the timeout and includeHeading, and it gives
        /// a cancelled task only when the token is already cancelled on entry.
        /// </summary>
        public Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
        {
            if (token.HasValue && token.Value.IsCancellationRequested)
                return Task.FromCanceled<Position>(token.Value);
            try
            {
                GeoSetting.Read(out double latitude, out double longitude);
                return Task.FromResult(new Position { Latitude = latitude, Longitude = longitude });
            }
            catch (FormatException e)
            {
                return Task.FromException<Position>(e);
            }
        }
    }
}
