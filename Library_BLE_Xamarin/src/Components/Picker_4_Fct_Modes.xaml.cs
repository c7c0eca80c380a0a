/*
 * Picker subclass that adds no code of its own beyond loading its XAML layout.
 */
using Xamarin.Forms;
using MvvmCross.Core.ViewModels;

namespace Library_BLE_Xamarin.Components
{
    public partial class Picker_4_Fct_Modes : PickerCustom
    {
        //Init picker view
        public Picker_4_Fct_Modes()
        {
            InitializeComponent();
        }
    }
}
