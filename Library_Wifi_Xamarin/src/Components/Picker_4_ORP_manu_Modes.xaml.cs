/*
 * Adds nothing to PickerCustom except the XAML-defined content loaded by its constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    public partial class Picker_4_ORP_manu_Modes : PickerCustom
    {
        public Picker_4_ORP_manu_Modes()
        {
            InitializeComponent();
        }
    }
}
