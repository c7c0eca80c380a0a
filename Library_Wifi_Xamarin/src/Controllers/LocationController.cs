/*
 * Tracks the device position and exposes it as change-notifying properties (status text, success
 * flag, latitude and longitude strings, weather) for the UI to bind to. Setup must run first: it
 * picks a platform geolocator, subscribes to its position events, and either starts listening or
 * asks for GPS to be turned on. Each position event calls GetPosition, which requests one fix and,
 * if no coordinates have ever been stored, falls back to the Xamarin.Essentials Geolocation API.
 * When WeatherController.Refreshed is false, the new coordinates are then passed to
 * WeatherController to fetch weather. Failures are logged to the console and sent to App Center
 * rather than thrown to callers.
 */
using Library_Wifi_Xamarin.DependencyServices;
using Library_Wifi_Xamarin.Models;
using Plugin.Geolocator;
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using XLabs.Ioc;
using XLabs.Platform.Services.Geolocation;

namespace Library_Wifi_Xamarin.Controllers
{
    public class LocationController : ViewModels.BaseViewModel
    {
        private string _status = "Searching for position...";
        private bool _isLocationOk = false;
        private string _latitude = "";
        private string _longitude = "";
        private Library_Wifi_Xamarin.Models.Weather _weather = new Library_Wifi_Xamarin.Models.Weather();
        /// <summary>
        /// Captured when the object is constructed, so construction must happen on a thread with a
        /// synchronization context (normally the UI thread); otherwise
        /// FromCurrentSynchronizationContext throws InvalidOperationException.
        /// </summary>
        private readonly TaskScheduler scheduler =
                TaskScheduler.FromCurrentSynchronizationContext();

        /// <summary>
        /// This setter and the ones below raise a change notification only when the value actually
        /// changes, so repeating a fix with the same formatted coordinates causes no binding
        /// updates.
        /// </summary>
        public string Status
        {
            get { return _status; }
            set
            {
                if (value != _status)
                {
                    _status = value;
                    RaisePropertyChanged(() => Status);
                }
            }
        }

        public bool IsLocationOk
        {
            get { return _isLocationOk; }
            set
            {
                if (value != _isLocationOk)
                {
                    _isLocationOk = value;
                    RaisePropertyChanged(() => IsLocationOk);
                }
            }
        }

        public string Latitude
        {
            get { return _latitude; }
            set
            {
                if (value != _latitude)
                {
                    _latitude = value;
                    RaisePropertyChanged(() => Latitude);
                }
            }
        }
        public string Longitude
        {
            get { return _longitude; }
            set
            {
                if (value != _longitude)
                {
                    _longitude = value;
                    RaisePropertyChanged(() => Longitude);
                }
            }
        }
        public Library_Wifi_Xamarin.Models.Weather Weather
        {
            get { return _weather; }
            set
            {
                if (value != _weather)
                {
                    _weather = value;
                    RaisePropertyChanged(() => Weather);
                }
            }
        }
        private IGeolocator geolocator;
        private CancellationTokenSource cancelSource;

        /// <summary>
        /// Each call attaches the two handlers again, so a second call while geolocation is enabled
        /// makes every position event run OnPositionChanged once per subscription.
        /// </summary>
        public void Setup()
        {
            string methodName = nameof(Setup);

            try
            {
                if (geolocator == null)
                {
                    // On a platform that is neither iOS nor Android, geolocator stays null and the
                    // rest of Setup does nothing.
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        geolocator = Resolver.Resolve<IGeolocator>();
                    }
                    else if (Device.RuntimePlatform == Device.Android)
                    {
                        geolocator = DependencyService.Get<IGeolocator>();
                    }
                }

                if (geolocator != null)
                {
                    if (geolocator.IsGeolocationEnabled)
                    {
                        geolocator.PositionError += OnListeningError;

                        geolocator.PositionChanged += OnPositionChanged;

                        if (!geolocator.IsListening)
                        {
                            // XLabs arguments: a 30000 ms minimum time between updates, zero
                            // minimum distance, and heading included.
                            geolocator.StartListening(30000, 0, true);
                        }
                    }
                    else
                    {
                        // The status text comes from the translator's "scanning" entry, with "
                        // ..." appended.
                        Status = MainWifiController.Translator["scanning"] + " ...";

                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            Resolver.Resolve<ILocationManagerZALLAZO>().EnableGPS();
                        }
                        else if (Device.RuntimePlatform == Device.Android)
                        {
                            DependencyService.Get<ILocationManagerZALLAZO>().EnableGPS();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DebugController.PrintToConsole(GetType().FullName, methodName, "CATCH", "exception", e);

                AppCenterController.SendInformationToAppCenterAsync(e);
            }
        }
        /// <summary>
        /// The position in the event arguments is not used; instead GetPosition requests a fresh
        /// fix. Because this is async void, everything is caught here so no exception escapes to
        /// the event source.
        /// </summary>
        private async void OnPositionChanged(Object sender, PositionEventArgs e)
        {
            string methodName = nameof(OnPositionChanged);

            try
            {
                await GetPosition();

                if (!WeatherController.Refreshed)
                {
                    Weather = await WeatherController.GetWeather(Latitude, Longitude);
                }
            }
            catch (Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);

                DebugController.PrintToConsole(GetType().FullName, methodName, "CATCH", "exception", ex);

                MainWifiController.UserDialogs.Alert(ex.Message, "Position changed error");
            }
        }
        /// <summary>
        /// Subscribed in Setup; takes no action on position errors.
        /// </summary>
        private static void OnListeningError(Object sender, PositionErrorEventArgs e)
        {

        }

        /// <summary>
        /// Can be called without Setup, because it runs Setup itself when no geolocator exists yet.
        /// </summary>
        public async Task GetPosition()
        {
            string methodName = nameof(GetPosition);

            try
            {
                if (geolocator == null)
                {
                    Setup();
                }

                // A new token source is created for every request, and the token is passed to the
                // 10000 ms timed request below.
                cancelSource = new CancellationTokenSource();

                if (geolocator != null)
                {
                    // The continuation runs on the captured scheduler, so the property changes
                    // happen on the UI context. It inspects the task state instead of reading a
                    // faulted result, so a failed or canceled request does not throw at this
                    // await.
                    await geolocator.GetPositionAsync(10000, cancelSource.Token, true).ContinueWith(t =>
                    {
                        if (t.IsFaulted)
                        {
                            IsLocationOk = false;
                        }
                        else if (t.IsCanceled)
                        {
                            Status = "Canceled";
                            IsLocationOk = false;
                        }
                        else
                        {
                            // "N4" rounds to four decimals in the current culture, and the comma
                            // is replaced so the decimal mark is always a dot, e.g. 48.85661 under
                            // a comma-decimal culture gives "48,8566", which becomes "48.8566".
                            // Latitude and longitude magnitudes stay below 1000, so no group
                            // separator is produced.
                            Latitude = t.Result.Latitude.ToString("N4").Replace(",", ".");
                            Longitude = t.Result.Longitude.ToString("N4").Replace(",", ".");
                            Status = Latitude + ", " + Longitude;
                            IsLocationOk = true;
                        }
                    }, scheduler);
                }

                // Both strings start empty and are never cleared, so this fallback runs only until
                // some fix has succeeded. After that, a failed request leaves the previous
                // coordinates in place and skips the fallback.
                if (Latitude == "" && Longitude == "")
                {
                    await GetPosition2Async();
                }
            }
            catch (Exception e)
            {
                DebugController.PrintToConsole(GetType().FullName, methodName, "CATCH", "exception", e);

                AppCenterController.SendInformationToAppCenterAsync(e);

                MainWifiController.UserDialogs.Alert(e.Message, "Get position error");
            }
        }

        /// <summary>
        /// Returns quietly if Essentials gives no location; each exception type is reported to App
        /// Center and logged, without an alert to the user.
        /// </summary>
        private async Task GetPosition2Async()
        {
            string methodName = nameof(GetPosition2Async);

            try
            {
                // Uses Xamarin.Essentials with medium accuracy, independent of the platform
                // geolocator chosen in Setup.
                Location location = await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Medium));

                if (location != null)
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Latitude", location.Latitude);

                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Longitude", location.Longitude);

                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Altitude", location.Altitude);

                    // Uses the same four-decimal, dot-separated formatting as GetPosition. Status
                    // is built from the already formatted strings.
                    Latitude = "" + location.Latitude.ToString("N4").Replace(",", ".");
                    _latitude = "" + location.Latitude.ToString("N4").Replace(",", ".");
                    Longitude = "" + location.Longitude.ToString("N4").Replace(",", ".");
                    _longitude = "" + location.Longitude.ToString("N4").Replace(",", ".");
                    IsLocationOk = true;
                    Status = Latitude + ", " + Longitude;

                    // Weather is fetched only when WeatherController.Refreshed is false, the same
                    // check used in OnPositionChanged.
                    if (!WeatherController.Refreshed)
                    {
                        Weather = await WeatherController.GetWeather(Latitude, Longitude);
                    }
                }
            }
            catch (FeatureNotSupportedException e)
            {
                AppCenterController.SendInformationToAppCenterAsync(e);

                DebugController.PrintToConsole(GetType().FullName, methodName, "CATCH", "exception", e);
            }
            catch (FeatureNotEnabledException fneEx)
            {
                AppCenterController.SendInformationToAppCenterAsync(fneEx);

                DebugController.PrintToConsole(GetType().Name, methodName, "CATCH", "Handle not enabled on device exception", fneEx.Message);
            }
            catch (PermissionException pEx)
            {
                AppCenterController.SendInformationToAppCenterAsync(pEx);

                DebugController.PrintToConsole(GetType().Name, methodName, "CATCH", "Handle permission exception", pEx.Message);
            }
            catch (Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);

                DebugController.PrintToConsole(GetType().Name, methodName, "CATCH", "Unable to get location", ex.Message);
            }
        }

        /// <summary>
        /// Queries the Plugin.Geolocator singleton rather than the geolocator field. It returns
        /// true only when geolocation is both available and enabled, and it logs which check failed
        /// otherwise.
        /// </summary>
        public bool IsLocationAvailable()
        {
            string methodName = nameof(IsLocationAvailable);

            if (CrossGeolocator.Current.IsGeolocationAvailable)
            {
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "IsGeolocationAvailable", CrossGeolocator.Current.IsGeolocationAvailable);

                if (CrossGeolocator.Current.IsGeolocationEnabled)
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "IsGeolocationEnabled", CrossGeolocator.Current.IsGeolocationEnabled);

                    // Starts a position request without awaiting it, so the result is never used
                    // here and true is returned immediately.
                    CrossGeolocator.Current.GetPositionAsync();

                    return true;
                }
                else
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, "ERROR", "IsGeolocationEnabled", CrossGeolocator.Current.IsGeolocationEnabled);
                }
            }
            else
            {
                DebugController.PrintToConsole(GetType().Name, methodName, "ERROR", "IsGeolocationAvailable", CrossGeolocator.Current.IsGeolocationAvailable);
            }

            return false;
        }

        /// <summary>
        /// Only logs the request and the resulting coordinates; none of the bound properties
        /// change.
        /// </summary>
        public async Task TestLocationAsync()
        {
            string methodName = nameof(TestLocationAsync);

            try
            {
                // 1. We specify a request with Medium accuracy.
                GeolocationRequest request = new GeolocationRequest(GeolocationAccuracy.Medium);

                // Each failure type below is logged twice: first a short label, then the exception
                // object itself.
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "request", request);

                // 2. Get the location.
                Location location = await Geolocation.GetLocationAsync(request);

                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "location", location);

                if (location != null)
                {
                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Latitude", location.Latitude);

                    DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Longitude", location.Longitude);
                }
            }
            catch (FeatureNotSupportedException e)
            {
                DebugController.PrintToConsole(GetType().Name, methodName, "CATCH", "Handle not supported on device exception");

                DebugController.PrintToConsole(GetType().Name, methodName, "CATCH", "exception", e);
            }
            catch (FeatureNotEnabledException fneEx)
            {
                DebugController.PrintToConsole(GetType().Name, methodName, "CATCH", "Handle not enabled on device exception");

                DebugController.PrintToConsole(GetType().Name, methodName, "CATCH", "exception", fneEx);
            }
            catch (PermissionException pEx)
            {
                DebugController.PrintToConsole(GetType().Name, methodName, "CATCH", "Handle permission exception");

                DebugController.PrintToConsole(GetType().Name, methodName, "CATCH", "exception", pEx);
            }
            catch (Exception ex)
            {
                DebugController.PrintToConsole(GetType().Name, methodName, "CATCH", "Unable to get location");

                DebugController.PrintToConsole(GetType().Name, methodName, "CATCH", "exception", ex);
            }
        }
    }
}
