/*
 * Shows a scale-animated popup with translated help text and a close control. The constructor
 * looks up the text in MainWifiController.Translator by the given key. It also wires a single tap
 * on close to remove this popup from navigation. The lifecycle overrides only call their base
 * versions.
 */
namespace Library_Wifi_Xamarin.Components
{
    using Library_Wifi_Xamarin.Controllers;
    using Library_Wifi_Xamarin.ViewModels;
    using Rg.Plugins.Popup.Animations;
    using Rg.Plugins.Popup.Extensions;
    using Rg.Plugins.Popup.Pages;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpPopup : PopupPage
    {
        protected MvxNotifyViewModel bindingContext { get { return (MvxNotifyViewModel)BindingContext; } }

        public HelpPopup(MvxNotifyViewModel viewmodel, string key_translator)
        {
            // Set before InitializeComponent, so XAML bindings resolve against this view model
            // when the markup loads.
            this.BindingContext = viewmodel;

            InitializeComponent();

            this.Animation = new ScaleAnimation();
            // label and close are created by InitializeComponent, so this and the tap wiring must
            // follow it.
            label.Text = MainWifiController.Translator[key_translator];

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tap.Tapped += (sender, e) =>
            {
                // The removal task is not awaited, so the handler returns before the popup
                // finishes closing.
                Navigation.RemovePopupPageAsync(this);
            };

            close.GestureRecognizers.Add(tap);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            return base.OnBackgroundClicked();
        }
    }
}
