/*
 * Adds nothing to PickerCustom except loading its companion XAML in the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    public partial class Picker_5_Fct_Elec_Modes : PickerCustom
    {
        public Picker_5_Fct_Elec_Modes()
        {
            InitializeComponent();
        }
    }
}
