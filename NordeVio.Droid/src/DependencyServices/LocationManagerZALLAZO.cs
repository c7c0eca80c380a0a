/*
 * Gives the Android side of the location service: EnableGPS opens the system location settings
 * screen when the GPS provider is off, and GetLocationPermissionAsync asks for coarse and fine
 * location at runtime unless fine location is already granted. Both calls return at once, without
 * waiting for the user, and Android reports the permission outcome later through its own
 * callbacks.
 */
using Acr.UserDialogs;
using Android;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Locations;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Widget;
using Library_Wifi_Xamarin.Controllers;
using Plugin.CurrentActivity;
using Library_Wifi_Xamarin.DependencyServices;
using Xamarin.Forms;

namespace NordeVio.Droid.DependencyServices
{
    public class LocationManagerZALLAZO : ILocationManagerZALLAZO
    {

        void ILocationManagerZALLAZO.EnableGPS()
        {
            var locationMgr = Xamarin.Forms.Forms.Context.GetSystemService(Context.LocationService) as LocationManager;

            // Only the GPS provider is checked, so the settings screen opens even when network
            // location is on.
            if (!locationMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                Intent enableGps = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                Xamarin.Forms.Forms.Context.StartActivity(enableGps);
            }
        }

        public void GetLocationPermissionAsync()
        {
            // A granted fine location permission ends the call here, so the user sees no dialog
            // and coarse location is not checked on its own.
            if (ContextCompat.CheckSelfPermission(Android.App.Application.Context, Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted)
            {
                return;
            }

            Activity activity = CrossCurrentActivity.Current.Activity;

            // When the system says no rationale is needed, the refusal is recorded on the BLE
            // controller and the request is still made.
            if (!ActivityCompat.ShouldShowRequestPermissionRationale(CrossCurrentActivity.Current.Activity, Manifest.Permission.AccessFineLocation))
            {
                MainWifiController.BleController.isPermissionsLocation = false;
                ActivityCompat.RequestPermissions(CrossCurrentActivity.Current.Activity, new[] { Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation }, 0);
                return;
            }

            // When a rationale is due, none is shown here, and the same coarse and fine request
            // goes out with request code 0.
            string[] PERMISSIONS_LOCATION = { Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation };
            ActivityCompat.RequestPermissions(CrossCurrentActivity.Current.Activity, PERMISSIONS_LOCATION, 0);
        }

    }
}
