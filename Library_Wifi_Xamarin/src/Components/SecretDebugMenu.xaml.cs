/*
 * Debug switches that persist across app runs through ConfigurationController properties. Each
 * debug_ property passes its own name, via CallerMemberName, to Stored or Store, so that name is
 * both the dictionary key and the stored property key. Setting a flag writes to the dictionary and
 * to storage, but raises no change notification; only FirmwareVersion and FirmwareTime notify
 * bindings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Library_Wifi_Xamarin.Controllers;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    /// <summary>
    /// Debug popup kept by MainWifiController: the flags the code reads, each switched in the XAML,
    /// the projector firmware read over BLE ("NULL" until read) and the settings pages' tap counter.
    /// The debug_* flags are kept in the stored app properties and read back when the menu is created.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SecretDebugMenu : PopupPage
    {
        public bool debug_autorise_spam { get => Stored(); set => Store(value); }
        public bool debug_no_loading { get => Stored(); set => Store(value); }
        public bool debug_ForcedVersionMeteor { get => Stored(); set => Store(value); }
        public bool debug_ForcedVersionMeteor2 { get => Stored(); set => Store(value); }
        public bool debug_ForcedVersionMeteorXC { get => Stored(); set => Store(value); }
        public bool debug_no_filter { get => Stored(); set => Store(value); }
        public bool debug_device_ble_sort_by_name { get => Stored(); set => Store(value); }
        public bool debug_get_all_services { get => Stored(); set => Store(value); }
        public bool debug_show_ble_return { get => Stored(); set => Store(value); }
        public bool debug_show_wifi_return { get => Stored(); set => Store(value); }
        public bool debug_ignore_returns { get => Stored(); set => Store(value); }
        public bool debug_show_everything { get => Stored(); set => Store(value); }
        public bool debug_show_debug_button { get => Stored(); set => Store(value); }

        readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
        /// <summary>
        /// Indexes the dictionary directly, so reading a flag the constructor did not load throws
        /// KeyNotFoundException.
        /// </summary>
        bool Stored([CallerMemberName] string key = null) => flags[key];
        void Store(bool value, [CallerMemberName] string key = null)
        {
            flags[key] = value;
            // Writes through at once, so the next menu built reads the new value back in its
            // constructor.
            ConfigurationController.SetProperties(key, value);
        }

        public int secret_debug_menu_taps { get; set; }

        string _firmwareVersion = "NULL";
        public string FirmwareVersion { get => _firmwareVersion; set { _firmwareVersion = value; OnPropertyChanged(); } }
        string _firmwareTime = "NULL";
        public string FirmwareTime { get => _firmwareTime; set { _firmwareTime = value; OnPropertyChanged(); } }

        public SecretDebugMenu()
        {
            // Loads every public property whose name starts with debug_, so a new flag only needs
            // the same property pattern. A flag with no stored value reads as false. This must run
            // before any flag is read.
            foreach (var key in GetType().GetProperties().Select(p => p.Name).Where(n => n.StartsWith("debug_")))
                flags[key] = (bool)ConfigurationController.GetProperties(key, false);
            InitializeComponent();
            // Setting the context after the flags are loaded means the first binding reads find
            // every key.
            BindingContext = this;
        }
    }
}
