/*
 * A bindable view model that holds the device position, a status text and the latest Weather.
 * GetPosition calls Setup once the geolocator is missing. Setup picks the geolocator for the
 * platform and starts listening, or, if geolocation is off, sets the status and asks the platform
 * service to turn GPS on. Each position change runs GetPosition again and fetches weather until
 * WeatherController.Refreshed is set. Results are written through a continuation on the scheduler
 * captured when the object is built.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using Xamarin.Forms;
using XLabs.Ioc;
using XLabs.Platform.Services.Geolocation;
using Library_BLE_Xamarin.ViewModels;
using Library_BLE_Xamarin.Models;
using Library_BLE_Xamarin.DependencyServices;

namespace Library_BLE_Xamarin.Controllers
{
	public class LocationController : BaseViewModel
	{
		/// <summary>
		/// Captured when the object is created, so it must be created on a thread that has a
		/// synchronization context. Without one, FromCurrentSynchronizationContext throws
		/// InvalidOperationException.
		/// </summary>
		readonly TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();

		private string _status = "Searching for position...";
		private bool _isLocationOk;
		private string _latitude = "";
		private string _longitude = "";
		/// <summary>
		/// Starts as an empty Weather, so bindings have an object before any fetch finishes.
		/// </summary>
		private Weather _weather = new Weather ();

		private IGeolocator geolocator;
		CancellationTokenSource cancelSource;

		/// <summary>
		/// Each setter raises a change only when the value differs, so writing the same value twice
		/// notifies once.
		/// </summary>
		public string Status {
			get { return _status; }
			set {
				if (value != _status) {
					_status = value;
					RaisePropertyChanged (() => Status);
				}
			}
		}

		public bool IsLocationOk {
			get { return _isLocationOk; }
			set {
				if (value != _isLocationOk) {
					_isLocationOk = value;
					RaisePropertyChanged (() => IsLocationOk);
				}
			}
		}

		public string Latitude {
			get { return _latitude; }
			set {
				if (value != _latitude) {
					_latitude = value;
					RaisePropertyChanged (() => Latitude);
				}
			}
		}

		public string Longitude {
			get { return _longitude; }
			set {
				if (value != _longitude) {
					_longitude = value;
					RaisePropertyChanged (() => Longitude);
				}
			}
		}

		public Weather Weather {
			get { return _weather; }
			set {
				// This compares references, so a new Weather with equal contents still raises a
				// change.
				if (value == _weather) return;
				_weather = value; 
				RaisePropertyChanged (() => Weather); }
		}

		private void Setup()
		{
			try {
				// iOS resolves the geolocator through the XLabs Resolver and Android through
				// DependencyService. On any other platform it stays null, and GetPosition then
				// does nothing more.
				if (geolocator == null)
				{
					if (Device.RuntimePlatform == "iOS")
					{
						geolocator = Resolver.Resolve<IGeolocator>();
					}
					else if (Device.RuntimePlatform == "Android")
					{
						geolocator = DependencyService.Get<IGeolocator>();
					}
				}

				if (geolocator != null) {
					if (geolocator.IsGeolocationEnabled) {
						geolocator.PositionError += OnListeningError;
						geolocator.PositionChanged += OnPositionChanged;
						// Listens with a 30000 ms minimum interval and a 0 distance threshold, and
						// asks for heading as well.
						geolocator.StartListening(30000, 0, includeHeading: true);
					} else {
						Status = "Geolocation is disabled";
						// This branch asks the platform to turn on GPS but does not start
						// listening.
						if (Device.RuntimePlatform == "iOS")
						{
							Resolver.Resolve<ILocationManagerZALLAZO>().EnableGPS();
						}
						else if (Device.RuntimePlatform == "Android")
						{
							DependencyService.Get<ILocationManagerZALLAZO>().EnableGPS();
						}
					}
				}

			} catch (Exception e) {
				MainController.UserDialogs.Alert (e.Message, title: "Setup location error");
			}
		}

		private async void OnPositionChanged(object sender, PositionEventArgs e) {
			try {
				// Weather is requested only while Refreshed is false. WeatherController sets it
				// after its first successful parse, so later moves only update the coordinates.
				await GetPosition();
				if (!WeatherController.Refreshed) {
					Weather = await WeatherController.GetWeather (Latitude, Longitude);	
				}				
			} catch (Exception ex) {
				MainController.UserDialogs.Alert (ex.Message, title: "Position changed error");
			}
			
		}

		private static void OnListeningError(object sender, PositionErrorEventArgs e)
		{
		}

		public async Task GetPosition() {
			if (geolocator == null) {
				Setup ();
			}

			try {
				cancelSource = new CancellationTokenSource();
				if (geolocator != null) {
					// Waits at most 10000 ms. The continuation runs on the captured scheduler, so
					// the property changes below are raised on that context.
					await geolocator.GetPositionAsync (timeout: 10000, cancelToken: cancelSource.Token, includeHeading: true).ContinueWith (t => {
						if (t.IsFaulted) {
							// Expects the inner exception to be a GeolocationException. If the
							// cast throws, the continuation faults, the await rethrows, and the
							// catch below shows an alert.
							Status = ((GeolocationException)t.Exception.InnerException).Error.ToString ();
							IsLocationOk = false;
						} else if (t.IsCanceled) {
							Status = "Canceled";
							IsLocationOk = false;
						} else {
							// "N4" rounds to four decimals in the current culture. Replacing the
							// comma turns a decimal comma into a point, so 2.35222 shown as
							// "2,3522" is stored as "2.3522".
							Latitude = t.Result.Latitude.ToString ("N4").Replace(",", ".");
							Longitude = t.Result.Longitude.ToString ("N4").Replace(",", ".");
							Status = Latitude +", "+ Longitude;
							IsLocationOk = true;
						}
					}, scheduler);
				}
			} catch (Exception e) {
				MainController.UserDialogs.Alert (e.Message, title: "Get position error");
			}
		}
	}
}
