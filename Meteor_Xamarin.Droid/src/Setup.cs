/*
 * Sets up MvvmCross on Android. CreateApp supplies the MeteorApplication, and InitializeIoC adds a
 * dialog service after the base registrations.
 */
using Acr.UserDialogs;
using Android.Content;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Meteor_Xamarin.Droid
{
    /// <summary>MvvmCross setup of the Meteor app.</summary>
    public class Setup : MvvmCross.Droid.Platform.MvxAndroidSetup
    {
        public Setup(Context applicationContext)
            : base(applicationContext)
        {
        }

        protected override IMvxApplication CreateApp()
        {
            return new MeteorApplication();
        }

        protected override void InitializeIoC()
        {
            base.InitializeIoC();
            // The factory delays reading UserDialogs.Instance until the first resolve, which comes
            // after MainActivity calls UserDialogs.Init.
            Mvx.RegisterSingleton<IUserDialogs>(() => UserDialogs.Instance);
        }
    }
}
