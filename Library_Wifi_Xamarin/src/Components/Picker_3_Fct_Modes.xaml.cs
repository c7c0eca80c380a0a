/*
 * Adds nothing to PickerCustom except the XAML content that InitializeComponent loads at
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    public partial class Picker_3_Fct_Modes : PickerCustom
    {
        public Picker_3_Fct_Modes()
        {
            InitializeComponent();
        }
    }
}
