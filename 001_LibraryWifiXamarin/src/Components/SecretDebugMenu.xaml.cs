using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    /// <summary>
    /// Debug popup kept by MainWifiController: the flags the code reads, each switched in the XAML,
    /// the projector firmware read over BLE ("NULL" until read) and the settings pages' tap counter.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SecretDebugMenu : PopupPage
    {
        public bool debug_autorise_spam { get; set; }
        public bool debug_no_loading { get; set; }
        public bool debug_ForcedVersionMeteor { get; set; }
        public bool debug_ForcedVersionMeteor2 { get; set; }
        public bool debug_ForcedVersionMeteorXC { get; set; }
        public bool debug_no_filter { get; set; }
        public bool debug_device_ble_sort_by_name { get; set; }
        public bool debug_get_all_services { get; set; }
        public bool debug_show_ble_return { get; set; }
        public bool debug_show_wifi_return { get; set; }
        public bool debug_ignore_returns { get; set; }
        public bool debug_show_everything { get; set; }
        public bool debug_show_debug_button { get; set; }

        public int secret_debug_menu_taps { get; set; }

        string _firmwareVersion = "NULL";
        public string FirmwareVersion { get => _firmwareVersion; set { _firmwareVersion = value; OnPropertyChanged(); } }
        string _firmwareTime = "NULL";
        public string FirmwareTime { get => _firmwareTime; set { _firmwareTime = value; OnPropertyChanged(); } }

        public SecretDebugMenu()
        {
            InitializeComponent();
            BindingContext = this;
        }
    }
}
