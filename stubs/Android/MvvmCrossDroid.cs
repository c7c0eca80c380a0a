// Stands in for MvvmCross.Droid (MvxAndroidSetup, MvxSplashScreenActivity, IMvxAndroidViewPresenter) and
// MvvmCross.Forms.Presenter.Droid (MvxFormsDroidPagePresenter): the splash screen finds the app's Setup in
// its own assembly and runs it as MvvmCross does (IoC, trace, presenter, the app and its Initialize, the
// bootstrap actions of the Setup's assembly), then calls InitializationComplete.
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Forms.Presenter.Core;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Droid.Views
{
    /// <summary>
    /// Setup.Initialize runs a fixed order: reset container, optional trace, one presenter
    /// registered under both presenter interfaces, the app and its Initialize, then every concrete
    /// bootstrap action found by reflection in the Setup's own assembly.
    /// </summary>
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    public class MvxSplashScreenActivity : Android.App.Activity
    {
        private readonly int _resourceId;

        public MvxSplashScreenActivity(int resourceId)
        {
            _resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(_resourceId);
            var setupType = GetType().Assembly.GetTypes()
                .First(t => typeof(MvvmCross.Droid.Platform.MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract);
            var setup = (MvvmCross.Droid.Platform.MvxAndroidSetup)Activator.CreateInstance(setupType, Android.App.Application.Context);
            setup.Initialize();
            InitializationComplete();
        }

        /// <summary>
        /// Empty here, so the first view model starts only if an override or other code starts it;
        /// in MvvmCross the base triggers IMvxAppStart once the activity is resumed.
        /// </summary>
        public virtual void InitializationComplete()
        {
        }
    }
}

namespace MvvmCross.Droid.Platform
{
    public abstract class MvxAndroidSetup
    {
        protected MvxAndroidSetup(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public Context ApplicationContext { get; }

        public void Initialize()
        {
            InitializeIoC();
            var trace = CreateDebugTrace();
            if (trace != null)
                Mvx.RegisterSingleton<IMvxTrace>(trace);
            var presenter = CreateViewPresenter();
            Mvx.RegisterSingleton<IMvxAndroidViewPresenter>(presenter);
            Mvx.RegisterSingleton<IMvxViewPresenter>(presenter);
            var app = CreateApp();
            Mvx.RegisterSingleton<IMvxApplication>(app);
            app.Initialize();
            foreach (var type in GetType().Assembly.GetTypes().Where(t => typeof(IMvxBootstrapAction).IsAssignableFrom(t) && !t.IsAbstract))
                ((IMvxBootstrapAction)Activator.CreateInstance(type)).Run();
        }

        /// <summary>A new, empty IoC container.</summary>
        protected virtual void InitializeIoC()
        {
            Mvx.Reset();
        }

        protected virtual IMvxTrace CreateDebugTrace()
        {
            return null;
        }

        protected abstract IMvxApplication CreateApp();

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new MvvmCross.Forms.Presenter.Droid.MvxFormsDroidPagePresenter();
        }
    }
}

namespace MvvmCross.Forms.Presenter.Droid
{
    public class MvxFormsDroidPagePresenter : MvxFormsPagePresenter, IMvxAndroidViewPresenter
    {
    }
}
