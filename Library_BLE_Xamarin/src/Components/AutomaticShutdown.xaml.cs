/*
 * Popup page that lets the user pick an automatic shutdown delay and sends it to the connected
 * device under the "sd" key. When a binding context is set, a handler is attached to the XAML
 * picker. The handler maps the selected index to a value and writes it through DeviceListVM,
 * unless the app is in demo mode. Once shown, the popup removes itself after ten seconds.
 */
using Library_BLE_Xamarin.Controllers;
using Library_BLE_Xamarin.Models;
using Library_BLE_Xamarin.ViewModels;
using Rg.Plugins.Popup.Extensions;
using System;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using Xamarin;

using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Internals;
using System.Threading.Tasks;

namespace Library_BLE_Xamarin.Components
{
    public partial class AutomaticShutdown : PopupPage
    {
        /// <summary>
        /// Casts the page's BindingContext on each read, so a context of another type throws
        /// InvalidCastException here.
        /// </summary>
        protected MvxNotifyViewModel bindingContext => (MvxNotifyViewModel)base.BindingContext;

        public AutomaticShutdown()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            pickerDefaultTime.SelectedIndexChanged += async (sender, e) =>
            {
                if (bindingContext.DeviceListVM.is_demo_mode) return;

                // Index 0, no selection (-1) and any index above 7 leave the value at 0.
                var position = 0;

                // Indexes 1 to 4 map to themselves, then the steps widen: 5 sends 6, 6 sends 8 and
                // 7 sends 12, so for example index 6 writes "8".
                switch(((Picker)sender).SelectedIndex)
                {
                    case 1:
                        position = 1;
                        break;
                    case 2:
                        position = 2;
                        break;
                    case 3:
                        position = 3;
                        break;
                    case 4:
                        position = 4;
                        break;
                    case 5:
                        position = 6;
                        break;
                    case 6:
                        position = 8;
                        break;
                    case 7:
                        position = 12;
                        break;
                }

                await bindingContext?.DeviceListVM?.WriteToDeviceZALLAZO("sd", position.ToString());
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // 10000 ms is ten seconds, and returning false stops the timer after its first tick,
            // so the popup is removed only once.
            Device.StartTimer(new TimeSpan(0, 0, 0, 0, 10000), () =>
            {
                Navigation.RemovePopupPageAsync(this);
                return false;
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override Task OnAppearingAnimationEnd()
        {
            return Content.FadeTo(1.5);
        }

        protected override Task OnDisappearingAnimationBegin()
        {
            return Content.FadeTo(1);
        }

        // Invoked when the hardware back button is pressed.
        protected override bool OnBackButtonPressed()
        {
            // Return true, if you want to prevent closing the PopupPage
            return base.OnBackButtonPressed();
        }

        // Invoked when the background is clicked.
        protected override bool OnBackgroundClicked()
        {
            // Return true, if you want to prevent closing the PopupPage
            return base.OnBackgroundClicked();
        }
    }
}
