// Stands in for XLabs (XLabs.IoC, XLabs.Platform): Resolver.Resolve<T>, the geolocation contract
// (IGeolocator, Position, event args, GeolocationException/GeolocationError) and a Geolocator that
// reports the POOL_GEO_POSITION setting; the Android heads register it with DependencyService.
using System;
using System.Threading;
using System.Threading.Tasks;
using PoolStubs;
using Xamarin.Forms;

namespace XLabs.Ioc
{
    public static class Resolver
    {
        /// <summary>Resolves from the platform services the app head registered with Forms' DependencyService.</summary>
        public static T Resolve<T>() where T : class
        {
            // Reads from Forms' DependencyService, unlike XLabs, whose Resolver asks the container
            // given to Resolver.SetResolver and throws when none was set.
            return DependencyService.Get<T>();
        }
    }
}

namespace XLabs.Platform.Device
{
    // Only imported by the code (SettingsPage.xaml.cs); nothing in it is used.
    internal static class NamespacePlaceholder
    {
    }
}

namespace XLabs.Platform.Services
{
    // Only imported by the code (SettingsPage.xaml.cs); nothing in it is used.
    internal static class NamespacePlaceholder
    {
    }
}

namespace XLabs.Platform.Services.Geolocation
{
    public enum GeolocationError { PositionUnavailable, Unauthorized }

    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class PositionEventArgs : EventArgs
    {
        public PositionEventArgs(Position position)
        {
            Position = position;
        }

        public Position Position { get; }
    }

    public class PositionErrorEventArgs : EventArgs
    {
        public PositionErrorEventArgs(GeolocationError error)
        {
            Error = error;
        }

        public GeolocationError Error { get; }
    }

    public class GeolocationException : Exception
    {
        public GeolocationException(GeolocationError error, Exception innerException = null)
            : base("A geolocation error occurred: " + error, innerException)
        {
            Error = error;
        }

        public GeolocationError Error { get; }
    }

    public interface IGeolocator
    {
        bool IsGeolocationEnabled { get; }
        bool IsListening { get; }
        event EventHandler<PositionEventArgs> PositionChanged;
        event EventHandler<PositionErrorEventArgs> PositionError;
        Task<Position> GetPositionAsync(int timeout, CancellationToken cancelToken, bool includeHeading = false);
        void StartListening(uint minTime, double minDistance, bool includeHeading = false);
    }

    /// <summary>The phone's position is the POOL_GEO_POSITION setting ("lat,lon").</summary>
    public class Geolocator : IGeolocator
    {
        private Timer _timer;

        /// <summary>
        /// Fixed true in this stub; on a phone XLabs answers from whether a location provider is
        /// switched on.
        /// </summary>
        public bool IsGeolocationEnabled => true;

        public bool IsListening => _timer != null;

        public event EventHandler<PositionEventArgs> PositionChanged;

        public event EventHandler<PositionErrorEventArgs> PositionError;

        public Task<Position> GetPositionAsync(int timeout, CancellationToken cancelToken, bool includeHeading = false)
        {
            if (cancelToken.IsCancellationRequested)
                return Task.FromCanceled<Position>(cancelToken);
            try
            {
                return Task.FromResult(ReadPosition());
            }
            catch (FormatException e)
            {
                return Task.FromException<Position>(new GeolocationException(GeolocationError.PositionUnavailable, e));
            }
        }

        /// <summary>Reports the position at once, then every minTime milliseconds.</summary>
        public void StartListening(uint minTime, double minDistance, bool includeHeading = false)
        {
            if (_timer != null)
                throw new InvalidOperationException("This Geolocator is already listening");
            // minDistance and includeHeading are ignored here: every tick reports, even when the
            // position has not moved.
            _timer = new Timer(_ => Report(), null, 0, Math.Max(minTime, 1));
        }

        private void Report()
        {
            Position position;
            try
            {
                position = ReadPosition();
            }
            catch (FormatException)
            {
                PositionError?.Invoke(this, new PositionErrorEventArgs(GeolocationError.PositionUnavailable));
                return;
            }
            PositionChanged?.Invoke(this, new PositionEventArgs(position));
        }

        private static Position ReadPosition()
        {
            GeoSetting.Read(out double latitude, out double longitude);
            return new Position { Latitude = latitude, Longitude = longitude };
        }
    }
}
