using Acr.UserDialogs;
using Android.App;
using Android.OS;
using Library_Wifi_Xamarin;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Forms.Presenter.Core;
using MvvmCross.Platform;
using Xamarin.Forms.Platform.Android;

// The platform services Library_Wifi_Xamarin fetches with DependencyService.Get.
[assembly: Xamarin.Forms.Dependency(typeof(Rc_Wifi_Xamarin.Droid.DependencyServices.TcpUdp))]
[assembly: Xamarin.Forms.Dependency(typeof(NordeVio.Droid.DependencyServices.LocationManagerZALLAZO))]
[assembly: Xamarin.Forms.Dependency(typeof(XLabs.Platform.Services.Geolocation.Geolocator))]

namespace NordeVio.Droid
{
    /// <summary>
    /// Started by SplashScreen once MvvmCross is set up: loads the Forms app, hands it to the
    /// presenter and starts the app's first view model.
    /// </summary>
    [Activity]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            UserDialogs.Init(this);

            var formsApp = new FormsAppZALLAZO();
            LoadApplication(formsApp);
            ((MvxFormsPagePresenter)Mvx.Resolve<IMvxViewPresenter>()).MvxFormsApp = formsApp;

            Mvx.Resolve<IMvxAppStart>().Start();
        }
    }
}
