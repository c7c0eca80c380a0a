/*
 * PickerCustom subclass whose only code loads its XAML; nothing is configured on the code side.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Picker_Ph_Setpoint : PickerCustom
    {
        #region Constructor

        public Picker_Ph_Setpoint()
        {
            // XAML is compiled at build time, so markup errors surface at compile time rather than
            // here.
            InitializeComponent();
        }

        #endregion
    }

}
