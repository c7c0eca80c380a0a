/*
 * PickerCustom subclass that builds itself from its compiled XAML, then presets its Mode and
 * Position strings.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickerBrightness : PickerCustom
    {
        #region Constructor

        public PickerBrightness()
        {
            InitializeComponent();

            // Assigned after InitializeComponent, so these values win over any Mode or Position
            // set in the XAML.
            Mode = "c4";
            Position = "4";
        }

        #endregion
    }
}
