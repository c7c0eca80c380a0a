// Stands in for Xamarin.Forms.Platform.Android (the Android part of the Xamarin.Forms package): Forms.Init
// sets up what Xamarin.Forms 5 asks of a platform (Device.PlatformServices with main-thread dispatch on the
// SynchronizationContext of the thread that calls Init, timers, Device.Info, Application.Properties kept
// in a file under POOL_APP_DATA), and FormsAppCompatActivity loads the Forms Application. There are no
// renderers: the host program (stubs/Host) stands in for the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    /// <summary>
    /// Init keeps only the latest Context but builds the platform services once, so later
    /// activities reuse the first main thread and timers. GetNativeView creates one native view per
    /// element, held weakly, and raises ViewInitialized only on that first creation.
    /// </summary>
    public class ViewInitializedEventArgs : EventArgs
    {
        public VisualElement View { get; internal set; }
        public Android.Views.View NativeView { get; internal set; }
    }

    public static class Forms
    {
        public static Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static event EventHandler<ViewInitializedEventArgs> ViewInitialized;

        /// <summary>POOL_APP_DATA, default $HOME/.local/share/pool-apps.</summary>
        public static string AppDataFolder =>
            Environment.GetEnvironmentVariable("POOL_APP_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "pool-apps");

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (IsInitialized)
                return;
            IsInitialized = true;
            // The main thread is whichever thread first calls Init, and posting goes through its
            // SynchronizationContext, which must not be null; on Android it is the Looper's UI
            // thread.
            Device.PlatformServices = new AndroidPlatformServices(SynchronizationContext.Current, Thread.CurrentThread.ManagedThreadId);
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            DependencyService.Register<IDeserializer, Deserializer>();
        }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<VisualElement, Android.Views.View> NativeViews =
            new System.Runtime.CompilerServices.ConditionalWeakTable<VisualElement, Android.Views.View>();

        /// <summary>The screen stand-in calls this for each element of the page in front: creates its native view once and raises ViewInitialized.</summary>
        public static Android.Views.View GetNativeView(VisualElement view)
        {
            if (NativeViews.TryGetValue(view, out var native))
                return native;
            native = new Android.Views.View();
            NativeViews.Add(view, native);
            // Like Android's picker renderer, a focus request (picker.Focus()) opens its list, even on a hidden picker.
            if (view is Picker)
                view.FocusChangeRequested += (sender, e) => { view.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, e.Focus); e.Result = true; };
            ViewInitialized?.Invoke(view, new ViewInitializedEventArgs { View = view, NativeView = native });
            return native;
        }

        private class AndroidPlatformServices : IPlatformServices
        {
            private readonly SynchronizationContext _mainContext;
            private readonly int _mainThreadId;
            private static readonly HashSet<Timer> Timers = new HashSet<Timer>();

            public AndroidPlatformServices(SynchronizationContext mainContext, int mainThreadId)
            {
                _mainContext = mainContext;
                _mainThreadId = mainThreadId;
            }

            public bool IsInvokeRequired => Thread.CurrentThread.ManagedThreadId != _mainThreadId;

            /// <summary>
            /// Fixed to Light; Xamarin.Forms on Android reads the system's night mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => _mainContext.Post(_ => action(), null);

            public Ticker CreateTicker() => new MainThreadTicker(this);

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                    return Convert.ToHexString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
            }

            /// <summary>Android's sizes in scaled pixels.</summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    case NamedSize.Body: return 16;
                    case NamedSize.Caption: return 12;
                    case NamedSize.Header: return 14;
                    case NamedSize.Title: return 24;
                    case NamedSize.Subtitle: return 16;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                using (var client = new HttpClient())
                {
                    var response = await client.GetAsync(uri, cancellationToken);
                    return await response.Content.ReadAsStreamAsync();
                }
            }

            public IIsolatedStorageFile GetUserStoreForApplication() => new AppDataStore();

            /// <summary>
            /// Only prints the address; Xamarin.Forms on Android starts a view intent for it.
            /// </summary>
            public void OpenUriAction(Uri uri) => Console.WriteLine("[open] " + uri);

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => BeginInvokeOnMainThread(() =>
                {
                    if (callback())
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else
                        lock (Timers) { Timers.Remove(timer); timer.Dispose(); }
                }));
                lock (Timers) Timers.Add(timer);
                timer.Change(interval, Timeout.InfiniteTimeSpan);
            }

            public void QuitApplication() => Console.WriteLine("[quit]");

            /// <summary>
            /// Always an empty size request; Xamarin.Forms on Android measures the native control,
            /// so layouts here get no native measurement.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
        }

        /// <summary>Animation ticks every 16 ms on the main thread while animations run.</summary>
        private class MainThreadTicker : Ticker
        {
            private readonly IPlatformServices _services;
            private Timer _timer;

            public MainThreadTicker(IPlatformServices services)
            {
                _services = services;
            }

            protected override void EnableTimer()
            {
                _timer = new Timer(_ => _services.BeginInvokeOnMainThread(() => SendSignals()), null, 16, 16);
            }

            protected override void DisableTimer()
            {
                _timer?.Dispose();
                _timer = null;
            }
        }

        /// <summary>A phone of 1080x1920 pixels at 2.625 pixels per unit, held upright.</summary>
        private class AndroidDeviceInfo : DeviceInfo
        {
            private const double Density = 2.625;

            public override Size PixelScreenSize => new Size(1080, 1920);

            /// <summary>
            /// About 411.4 by 731.4 units (1080 / 2.625, 1920 / 2.625), fixed; a real device
            /// reports its own display.
            /// </summary>
            public override Size ScaledScreenSize => new Size(1080 / Density, 1920 / Density);

            public override double ScalingFactor => Density;
        }

        private class ResourcesProvider : ISystemResourcesProvider
        {
            /// <summary>
            /// An empty dictionary, so system style keys such as Device.Styles.TitleStyle resolve
            /// to nothing here; on Android they carry the platform's text styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>Application.Properties, kept in POOL_APP_DATA/PropertyStore.forms.</summary>
        private class Deserializer : IDeserializer
        {
            private static string FilePath => Path.Combine(AppDataFolder, "PropertyStore.forms");

            public Task<IDictionary<string, object>> DeserializePropertiesAsync()
            {
                if (!File.Exists(FilePath))
                    return Task.FromResult<IDictionary<string, object>>(null);
                using (var stream = File.OpenRead(FilePath))
                    return Task.FromResult((IDictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(stream));
            }

            public Task SerializePropertiesAsync(IDictionary<string, object> properties)
            {
                Directory.CreateDirectory(AppDataFolder);
                using (var stream = File.Create(FilePath))
                    new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(stream, new Dictionary<string, object>(properties));
                return Task.CompletedTask;
            }
        }

        /// <summary>The app's private storage: files under POOL_APP_DATA.</summary>
        private class AppDataStore : IIsolatedStorageFile
        {
            private static string Full(string path) => Path.Combine(AppDataFolder, path);

            public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(File.Open(Full(path), mode, access));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The activity that hosts a Forms Application: LoadApplication makes it Application.Current, the first
    /// OnStart sends start, back goes to the Forms page first, and alerts are shown (printed) with the
    /// answer taken from Acr.UserDialogs.UserDialogs.ConfirmAnswer (the host's stdin or a test).
    /// </summary>
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        private Application _application;
        private bool _started;

        public Application FormsApplication => _application;

        protected void LoadApplication(Application application)
        {
            _application = application;
            Xamarin.Forms.Application.SetCurrentApplication(application);
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, OnAlert);
        }

        private async void OnAlert(Page sender, AlertArguments arguments)
        {
            var line = "[alert] " + arguments.Title + ": " + arguments.Message + " [" + arguments.Accept + "/" + arguments.Cancel + "]";
            Console.WriteLine(line);
            lock (Acr.UserDialogs.UserDialogs.Log) Acr.UserDialogs.UserDialogs.Log.Add(line);
            // Without an accept button or a ConfirmAnswer handler the answer is false at once; on
            // Android the dialog waits for a tap.
            var answer = arguments.Accept != null && Acr.UserDialogs.UserDialogs.ConfirmAnswer != null
                && await Acr.UserDialogs.UserDialogs.ConfirmAnswer(arguments.Title + ": " + arguments.Message);
            arguments.SetResult(answer);
        }

        /// <summary>
        /// Only the first start is sent; this stub never sends sleep or resume, which Xamarin.Forms
        /// raises as the activity stops and comes back.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (!_started && _application != null)
            {
                _started = true;
                _application.SendStart();
            }
        }

        public override void OnBackPressed()
        {
            if (_application?.MainPage != null && _application.MainPage.SendBackButtonPressed())
                return;
            base.OnBackPressed();
        }

        protected override void OnDestroy()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            base.OnDestroy();
        }
    }
}
