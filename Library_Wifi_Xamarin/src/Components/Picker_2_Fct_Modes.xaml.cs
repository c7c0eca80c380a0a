/*
 * Adds nothing to PickerCustom except loading its companion XAML in the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    public partial class Picker_2_Fct_Modes : PickerCustom
    {
        public Picker_2_Fct_Modes()
        {
            InitializeComponent();
            
		}
    }
}
