/*
 * Adds nothing to PickerCustom except loading its XAML during construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    public partial class Picker_4_pH_Modes : PickerCustom
    {
        public Picker_4_pH_Modes()
        {
            InitializeComponent();
        }
    }
}
