// Stands in for Mono.Android's Android.App (Application, Activity and their attributes) and for
// Plugin.CurrentActivity. The lifecycle methods are run by the host program (stubs/Host), which plays the
// Android system, through the Perform* methods; as on Android, Activity's base lifecycle methods report
// to the Application's registered IActivityLifecycleCallbacks.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    /// <summary>
    /// Activity reaches its Application through the static Application.Context, so when no
    /// Application has been built, Application is null and lifecycle steps go to no callback.
    /// Dispatch walks a copy of the callback list, so a callback may register or unregister during
    /// it. The attributes keep only the settings these apps set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public string Theme { get; set; }
        public string Label { get; set; }
    }

    public class Application : Context
    {
        private readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
            Context = this;
        }

        /// <summary>
        /// Both arguments are ignored here; in Xamarin.Android this constructor wraps an existing
        /// Java object.
        /// </summary>
        public Application(IntPtr javaReference, JniHandleOwnership transfer)
            : this()
        {
        }

        /// <summary>The application context: the last Application created.</summary>
        public static Context Context { get; private set; }

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            _callbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            _callbacks.Remove(callback);
        }

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            foreach (var callback in _callbacks.ToArray())
                call(callback);
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public class Activity : Context
    {
        /// <summary>Set by the host: removes a finished activity from its stack.</summary>
        public static Action<Activity> FinishHandler { get; set; }

        public Application Application => Application.Context as Application;

        public ScreenOrientation RequestedOrientation { get; set; }

        public int ContentViewId { get; private set; }

        public bool IsFinishing { get; private set; }

        /// <summary>
        /// Only records the id; Android inflates the layout and shows it.
        /// </summary>
        public void SetContentView(int layoutResId)
        {
            ContentViewId = layoutResId;
        }

        public void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            FinishHandler?.Invoke(this);
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformStart() => OnStart();
        public void PerformResume() => OnResume();
        public void PerformPause() => OnPause();
        public void PerformStop() => OnStop();
        public void PerformDestroy() => OnDestroy();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            Application?.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        }

        protected virtual void OnStart()
        {
            Application?.Dispatch(c => c.OnActivityStarted(this));
        }

        protected virtual void OnResume()
        {
            Application?.Dispatch(c => c.OnActivityResumed(this));
        }

        protected virtual void OnPause()
        {
            Application?.Dispatch(c => c.OnActivityPaused(this));
        }

        protected virtual void OnStop()
        {
            Application?.Dispatch(c => c.OnActivityStopped(this));
        }

        protected virtual void OnDestroy()
        {
            Application?.Dispatch(c => c.OnActivityDestroyed(this));
        }
    }
}

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Android.App.Activity Activity { get; set; }
    }

    public class CrossCurrentActivity : ICurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CrossCurrentActivity();

        public Android.App.Activity Activity { get; set; }
    }
}
