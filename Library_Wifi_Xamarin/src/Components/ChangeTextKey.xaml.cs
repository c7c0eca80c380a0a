/*
 * Popup page for editing one text value for a key held by its view model, with input capped at
 * that view model's limit. OK writes the key and text through the Wifi list view model's
 * WriteToDeviceZALLAZO. For key "na" it then reads the BLE device-name characteristic and sets a
 * toolbar title; for "nu" it reads the software-revision characteristic and stores the text in
 * ConfigurationController.DisplayNumber. The popup then closes; Cancel closes it without writing.
 */
using System;

using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.ViewModels;

using Debug = System.Diagnostics.Debug;
using System.Threading.Tasks;

namespace Library_Wifi_Xamarin.Components
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangeTextKey : PopupPage
	{
		/// <summary>
		/// Casts BindingContext on each access, so it must be set to a ChangeTextKeyViewModel
		/// before the user types or presses OK.
		/// </summary>
		public ChangeTextKeyViewModel bindingContext { get => (ChangeTextKeyViewModel)BindingContext; }

        public ChangeTextKey()
		{
			InitializeComponent();

			Animation = new Rg.Plugins.Popup.Animations.ScaleAnimation();

			// Trims one character per event; assigning Text raises TextChanged again, so pasted
			// text over the limit shrinks until it fits, e.g. limit 5 and 8 characters gives 7, 6,
			// 5.
			newEntry.TextChanged += (sender, args) =>
			{
				var val = newEntry.Text;
				if (val.Length > bindingContext.limit)
				{
					val = val.Remove(val.Length - 1);
					newEntry.Text = val;
				}
			};

			okBtn.Clicked += async (sender, e) => await BtnOkClicked(sender, e);

			cancelBtn.Clicked += async (sender, e) => await Navigation.RemovePopupPageAsync(this);
        }

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
		}
        protected override void OnAppearing()
		{
			base.OnAppearing();
		}

        async Task BtnOkClicked(object sender, EventArgs e)
        {
            string methodName = "BtnOkClicked";
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "WriteToDeviceZALLAZO");
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "bindingContext.key", newEntry.Text);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "newEntry.Text", newEntry.Text);
            // The write is awaited before any characteristic read, so the key-specific reads
            // happen after the write completes.
            await MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO(bindingContext.key, newEntry.Text);

            if (bindingContext.key == "na")
            {
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "bindingContext.key", bindingContext.key);
                await MainWifiController.MainPage.bindingContext.DeviceBleListVM.CharacteristicDeviceName.ReadValueAsync();

                // Show the device name in the toolbar
                if (MainWifiController.MainPage.bindingContext.DeviceBleListVM.CharacteristicDeviceName.CharacteristicValueHexToAscii != "")
                    MainWifiController.MainPage.bindingContext.DeviceBleListVM.ToolbarTitle = MainWifiController.MainPage.bindingContext.DeviceBleListVM.CharacteristicDeviceName.CharacteristicValueHexToAscii;
                else
                    MainWifiController.MainPage.bindingContext.DeviceWifiListVM.ToolbarTitle = newEntry.Text;
            }
            else if (bindingContext.key == "nu")
            {
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "bindingContext.key", bindingContext.key);
                await MainWifiController.MainPage.bindingContext.DeviceBleListVM.CharacteristicSoftwareRevision.ReadValueAsync();

                ConfigurationController.DisplayNumber = newEntry.Text;
            }
            

            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "RemovePopupPageAsync");
            // Runs only after every await above succeeds; if one throws, the popup stays open.
            await Navigation.RemovePopupPageAsync(this);
        }

        protected override void OnDisappearing()
		{
			base.OnDisappearing();
		}

		protected override bool OnBackButtonPressed()
		{
			return base.OnBackButtonPressed();
		}

		/// <summary>
		/// Returning false keeps the popup open when the user taps outside it.
		/// </summary>
		protected override bool OnBackgroundClicked()
		{
			// Return true if Popup Page closed.
			return false;
		}
    }
}
