/*
 * Adds nothing to PickerCustom except loading its own XAML when it is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    public partial class Picker_6_Fct_Elec_Modes_XC : PickerCustom
    {
        public Picker_6_Fct_Elec_Modes_XC()
        {
            InitializeComponent();
        }
    }
}
