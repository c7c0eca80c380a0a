/*
 * PickerCustom subclass that adds nothing in code; its layout and entries are declared in the
 * paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Picker_5_Fct_Elec_Modes_XC : PickerCustom
    {
        #region Constructor

        public Picker_5_Fct_Elec_Modes_XC()
        {
            // Must stay the constructor's first step, since it creates the fields generated from
            // the markup.
            InitializeComponent();
        }

        #endregion
    }
}
