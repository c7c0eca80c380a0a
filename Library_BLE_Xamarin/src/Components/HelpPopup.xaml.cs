using System.Dynamic;
using System.Threading.Tasks;
using Library_BLE_Xamarin.Controllers;
using Library_BLE_Xamarin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;

namespace Library_BLE_Xamarin.Components
{
    /// <summary> Communication panel introducing help popup class. Shows a pop up containing a translated help text.</summary>
    public partial class HelpPopup : PopupPage
    {
        /// <summary>Gets the binding context.</summary>
        /// <value>The binding context.</value>
        protected MvxNotifyViewModel bindingContext => (MvxNotifyViewModel)BindingContext;

        /// <summary>Initializes a new instance of the HelpPopup class.</summary>
        /// <param name="viewmodel">The view model.</param>
        /// <param name="key_translator">The translation key of the text to show.</param>
        public HelpPopup(MvxNotifyViewModel viewmodel, string key_translator)
        {
            // The view model is set before InitializeComponent so XAML bindings resolve against it
            // on first load.
            BindingContext = viewmodel;

            //on attend que tous les compostnts soient fonctionnels initialisés
            InitializeComponent();

            // The indexer result is shown as is; a key the translator lacks yields whatever that
            // indexer returns for it.
            label.Text = MainController.Translator[key_translator];

            // The close element is not a button, so a single-tap recognizer gives it click
            // behaviour.
            TapGestureRecognizer tapClose = new TapGestureRecognizer {NumberOfTapsRequired = 1};
            tapClose.Tapped += (sender, args) =>
            {
                // The removal task is not awaited, so the handler returns before the popup has
                // gone.
                Navigation.RemovePopupPageAsync(this);
            };
            close.GestureRecognizers.Add(tapClose);
        }


        /// <summary>Called when the binding context has changed.</summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        /// <summary>Raises the appearing event.</summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>Raises the disappearing event.</summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>Raises the appearing animation end event.</summary>
        /// <returns>The async.</returns>
        protected override Task OnAppearingAnimationEnd()
        {
            // FadeTo takes the target opacity first; 1.5 is above the usual 0 to 1 range, and the
            // default duration applies.
            return Content.FadeTo(1.5);
        }

        /// <summary>Raises the disappearing animation begin event.</summary>
        /// <returns>The async.</returns>
        protected override Task OnDisappearingAnimationBegin()
        {
            // Fades to full opacity rather than out, so the popup stays visible while its close
            // animation runs.
            return Content.FadeTo(1);
        }

        /// <summary>Raises the back button pressed event.</summary>
        /// <returns>The back button pressed.</returns>
        protected override bool OnBackButtonPressed()
        {
            // Return true if you don't want to close this popup page when a back button is pressed
            return base.OnBackButtonPressed();
        }

        /// <summary>Raises the background clicked event.</summary>
        /// <returns>The background clicked.</returns>
        protected override bool OnBackgroundClicked()
        {
            // Return false if you don't want to close this popup page when a background of the popup page is clicked
            return base.OnBackgroundClicked();
        }
    }
}
