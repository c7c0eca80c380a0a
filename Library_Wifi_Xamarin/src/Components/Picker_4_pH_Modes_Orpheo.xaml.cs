/*
 * PickerCustom subclass with no behaviour of its own; everything beyond the base class comes from
 * its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Picker_4_pH_Modes_Orpheo : PickerCustom
    {
        #region Constructor

        public Picker_4_pH_Modes_Orpheo()
        {
            // Builds the elements declared in the XAML; anything named there is unset until this
            // call returns.
            InitializeComponent();
        }

        #endregion
    }
}
