/*
 * Builds a filtration panel from its compiled XAML and links its time-span pickers into on/off
 * pairs. When a debug flag on the controller's popup menu is true, it also makes a set of layouts,
 * labels and images visible. A focus handler asks the main page to allow one write.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Library_Wifi_Xamarin;
using Library_Wifi_Xamarin.Components;
using Library_Wifi_Xamarin.Controllers;


namespace Meteor_Xamarin.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Filtration : BaseGrid
    {
        public Filtration()
        {
            // Must run first, because it creates the named picker and layout fields used below.
            InitializeComponent();

            // Each picker gets references to both the on and off picker of its program, itself
            // included; p1_on2 shares p1_off as its off picker.
            PickerTimeSpan_p1_on.PickerOn = PickerTimeSpan_p1_on;
            PickerTimeSpan_p1_on.PickerOff = PickerTimeSpan_p1_off;
            PickerTimeSpan_p1_off.PickerOn = PickerTimeSpan_p1_on;
            PickerTimeSpan_p1_off.PickerOff = PickerTimeSpan_p1_off;
            PickerTimeSpan_p1_on2.PickerOn = PickerTimeSpan_p1_on2;
            PickerTimeSpan_p1_on2.PickerOff = PickerTimeSpan_p1_off;
            PickerTimeSpan_p2_on.PickerOn = PickerTimeSpan_p2_on;
            PickerTimeSpan_p2_on.PickerOff = PickerTimeSpan_p2_off;
            PickerTimeSpan_p2_off.PickerOn = PickerTimeSpan_p2_on;
            PickerTimeSpan_p2_off.PickerOff = PickerTimeSpan_p2_off;
            PickerTimeSpan_p3_on.PickerOn = PickerTimeSpan_p3_on;
            PickerTimeSpan_p3_on.PickerOff = PickerTimeSpan_p3_off;
            PickerTimeSpan_p3_off.PickerOn = PickerTimeSpan_p3_on;
            PickerTimeSpan_p3_off.PickerOff = PickerTimeSpan_p3_off;



            // When the flag is false, visibility stays as the XAML sets it; when true, OffLayout
            // is hidden while the rest are shown.
            if (MainWifiController.popupSecretDebugMenu.debug_show_everything == true)
            {
                ModesLayout.IsVisible = true;
                OffLayout.IsVisible = false;
                LabelIpfAlert.IsVisible = true;
                LabelForcedReason.IsVisible = true;
                ImageStop.IsVisible = true;
                ImageGears.IsVisible = true;
                ProgramLayout_p1.IsVisible = true;
                ProgramLayout_p2.IsVisible = true;
                PickerTimeSpan_p2_off.IsVisible = true;
                LabelNoEnd_p2.IsVisible = true;
                ProgramLayout_p3.IsVisible = true;
                PickerTimeSpan_p3_off.IsVisible = true;
                LabelNoEnd_p3.IsVisible = true;
                AutoLayout.IsVisible = true;
            }



        }

        /// <summary>
        /// Ignores both arguments; each focus event grants one write.
        /// </summary>
        void AllowWrite(object sender, FocusEventArgs focusEventArgs)
        {
            MainWifiController.MainPage.AllowOneWrite();
        }

    }
}
