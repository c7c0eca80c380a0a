// Stands in for Xamarin.Android.Support.Compat (Android.Support.V4.App / .Content): the runtime permission
// calls of NordeVio.Droid's LocationManagerZALLAZO. The stand-in phone's user grants what is requested.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        internal static readonly HashSet<string> Granted = new HashSet<string>();

        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return Granted.Contains(permission) ? Permission.Granted : Permission.Denied;
        }
    }
}

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            foreach (var permission in permissions)
            {
                Android.Support.V4.Content.ContextCompat.Granted.Add(permission);
                Console.WriteLine("[permission] granted " + permission);
            }
        }

        /// <summary>Android answers true only after the user refused once; this user never refuses.</summary>
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission)
        {
            return false;
        }
    }
}
