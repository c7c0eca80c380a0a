/*
 * Launcher activity shown in portrait while MvvmCross setup runs. NoHistory keeps it out of the
 * back stack. OnCreate initializes Xamarin.Forms and copies each view's StyleId into the native
 * ContentDescription. InitializationComplete then opens MainActivity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Xamarin.Forms;
using MvvmCross.Droid.Views;

namespace NordeVio.Droid
{
    [Activity(
            Theme = "@style/Theme.Splash",
            MainLauncher = true,
            NoHistory = true,
            ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashScreen : MvxSplashScreenActivity
    {
        private bool _isInitializationComplete;

        public SplashScreen()
            : base(Resource.Layout.SplashScreen)
        {
        }

        public override void InitializationComplete()
        {
            // The flag makes sure MainActivity is started only once, even if
            // InitializationComplete is called again.
            if (!_isInitializationComplete)
            {
                _isInitializationComplete = true;
                StartActivity(typeof(MainActivity));
            }
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            // Forms is initialized and the view hook is attached before base.OnCreate starts the
            // setup.
            Xamarin.Forms.Forms.Init(this, bundle);

            Xamarin.Forms.Forms.ViewInitialized += (sender, e) =>
            {
                if (!string.IsNullOrWhiteSpace(e.View.StyleId))
                {
                    e.NativeView.ContentDescription = e.View.StyleId;
                }
            };
            this.RequestedOrientation = ScreenOrientation.Portrait;
            base.OnCreate(bundle);


        }
    }
}
