/*
 * Boots MvvmCross for the Android app. It creates the IxrinixRCplusApplication instance, a
 * DebugTrace that discards every trace message, and a Forms page presenter, and registers
 * IUserDialogs in the IoC container. MvvmCross calls these overrides while it starts up, before
 * the first view model is shown.
 */
using System;
using Android.Content;
using MvvmCross.Forms.Presenter.Core;
using MvvmCross.Core.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Acr.UserDialogs;
using MvvmCross.Droid.Views;
using Library_Wifi_Xamarin.ViewModels.Wifi;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.DependencyServices;
using MvvmCross.Forms.Presenter.Droid;
using NordeVio.Droid.DependencyServices;

namespace NordeVio.Droid
{
    //Bootstrap process when launching app
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext)
            : base(applicationContext)
        {
        }

        protected override IMvxApplication CreateApp()
        {
            return new IxrinixRCplusApplication();
        }

        protected override IMvxTrace CreateDebugTrace()
        {
            return new DebugTrace();
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
                MvxFormsDroidPagePresenter presenter = new MvxFormsDroidPagePresenter();
                // The presenter is registered as a singleton, so code that resolves
                // IMvxViewPresenter gets the same instance this method returns.
                Mvx.RegisterSingleton<IMvxViewPresenter>(presenter);
                return presenter;

        }

        protected override void InitializeIoC()
        {
            // The base method sets up the container, so it runs before the registration below.
            base.InitializeIoC();

            // The factory is called the first time IUserDialogs is resolved, and that result is
            // then reused.
            Mvx.RegisterSingleton<IUserDialogs>(() => UserDialogs.Instance);
        }
    }

    public class DebugTrace : IMvxTrace
    {
        public void Trace(MvxTraceLevel level, string tag, Func<string> message)
        {
        }

        public void Trace(MvxTraceLevel level, string tag, string message)
        {
        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            try
            {
            }
            catch (FormatException)
            {
                this.Trace(MvxTraceLevel.Error, tag, "Exception during trace of {0} {1}", new object[]
                {
                level,
                message
                });
            }
        }
    }
}
