using System;
using System.Threading.Tasks;
using Library_BLE_Xamarin.Controllers;
using Library_BLE_Xamarin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;

namespace Library_BLE_Xamarin.Components
{
    public partial class ChangeTextKey : PopupPage
    {
        /// <summary>Gets the binding context.</summary>
        /// <value>The binding context.</value>
        public ChangeTextKeyViewModel bindingContext => (ChangeTextKeyViewModel)BindingContext;

        /// <summary>Initializes a new instance of the ChangeTextKey class.</summary>
        public ChangeTextKey()
        {
            // Handlers below use the named controls, which exist only after InitializeComponent.
            InitializeComponent();

            //length name device logic
            newEntry.TextChanged += (sender, args) =>
            {
                var text = newEntry.Text;
                // Only one character is dropped per change, so a paste longer than limit by
                // several characters is cut one step at a time as each assignment raises
                // TextChanged again. Text is assumed non-null here.
                if (text.Length > bindingContext.limit)
                {
                    // Removes the last character, not the one just typed, so an insertion in the
                    // middle keeps the new character and drops the tail.
                    text = text.Remove(text.Length - 1);
                    newEntry.Text = text;
                }
            };

            // okBtn may be tapped again while the write is pending, which would write the value a
            // second time.
            okBtn.Clicked += async (sender, e) => { await BtnOkClicked(sender, e); };
            cancelBtn.Clicked += async (sender, e) => { await Navigation.RemovePopupPageAsync(this); };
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

        /// <summary> Occurs when ok button onclicked</summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event information.</param>
        private async Task BtnOkClicked(object sender, EventArgs e)
        {
            // The write is awaited first so the reads below see the device after the change.
            await MainController.MainPage.bindingContext.DeviceListVM.WriteToDeviceZALLAZO(bindingContext.key, newEntry.Text);

            // The key is sent as the command code; only "na" and "nu" get a follow-up, any other
            // key just writes and closes.
            switch (bindingContext.key)
            {
                    case "na":
                        await MainController.MainPage.bindingContext.DeviceListVM.CharacteristicDeviceName.ReadValueAsync();
                        // The name read back from the device wins; an empty reply falls back to
                        // the text the user typed.
                        if (MainController.MainPage.bindingContext.DeviceListVM.CharacteristicDeviceName.CharacteristicValueHexToAscii != "")
                        {
                            MainController.MainPage.bindingContext.DeviceListVM.ToolbarTitle = MainController.MainPage.bindingContext.DeviceListVM.CharacteristicDeviceName.CharacteristicValueHexToAscii;
                        }
                        else
                        {
                            MainController.MainPage.bindingContext.DeviceListVM.ToolbarTitle = newEntry.Text;
                        }
                        break;
                    case "nu":
                        await MainController.MainPage.bindingContext.DeviceListVM.CharacteristicSoftwareRevision.ReadValueAsync();
                        // The display number is stored from the entry text, not from the value
                        // read just before.
                        ConfigurationController.DisplayNumber = newEntry.Text;
                        break;
            }

            //close popup
            await Navigation.RemovePopupPageAsync(this);
        }

        /// <summary>Raises the disappearing event.</summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>Raises the appearing animation end event and fade background.</summary>
        /// <returns>The async.</returns>
        protected override Task OnAppearingAnimationEnd()
        {
            return Content.FadeTo(1.5);
        }

        /// <summary>Raises the disappearing animation begin event and fade background.</summary>
        /// <returns>The async.</returns>
        protected override Task OnDisappearingAnimationBegin()
        {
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
            return false;
        }
    }
}
