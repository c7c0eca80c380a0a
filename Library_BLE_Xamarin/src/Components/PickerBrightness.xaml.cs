/*
 * Picker built from its XAML layout, then given the fixed Mode "c4" and Position "4" inherited
 * from PickerCustom.
 */
using Xamarin.Forms;

namespace Library_BLE_Xamarin.Components
{
    public partial class PickerBrightness : PickerCustom
    {
        //Init picker view
        public PickerBrightness()
        {
            InitializeComponent();

            Mode = "c4";
            Position = "4";
        }
    }
}
