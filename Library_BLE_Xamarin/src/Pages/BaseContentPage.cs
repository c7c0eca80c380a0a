/*
 * Base page that applies the stored theme on construction and blocks the hardware back button. It
 * exposes commands that forward to the page's MvxNotifyViewModel binding context. Each command
 * getter builds a new MvxCommand on every access.
 */
using Library_BLE_Xamarin.Controllers;
using Library_BLE_Xamarin.ViewModels;
using MvvmCross.Core.ViewModels;
using Rg.Plugins.Popup.Extensions;
using System;
using Xamarin.Forms;

namespace Library_BLE_Xamarin.Pages
{
    public class BaseContentPage : ContentPage
    {
        /// <summary>
        /// Direct cast: a BindingContext of any other type throws InvalidCastException, while a
        /// null context gives null.
        /// </summary>
        public MvxNotifyViewModel bindingContext { get { return (MvxNotifyViewModel)this.BindingContext; } }
        public MvxCommand RefreshCommand
        {
            get {
                return new MvxCommand(async () => 
                {
                    // The null-conditional chain makes the command do nothing when there is no
                    // view model or device list yet.
                    var scanTask = bindingContext?.DeviceListVM?.TryStartScanning(true);
                    if (scanTask != null)
                        await scanTask;
                });
            }
        }

        public MvxCommand ShowAutomaticShutdownCmd
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    // The popup is a shared instance from MainController, so it takes this page's
                    // binding context each time before it is shown.
                    MainController.popupAutomaticShutdown.BindingContext = this.BindingContext;
                    await Navigation.PushPopupAsync(MainController.popupAutomaticShutdown);
                });
            }
        }

        public MvxCommand ShowSettingsCmd
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (bindingContext != null)
                        bindingContext.ShowSettings();
                });
            }
        }

        public MvxCommand ShowVelviriaSettingsCmd
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (bindingContext != null)
                        bindingContext.ShowVelviriaSettings();
                });
            }
        }

        public BaseContentPage() : base()
        {
            // Reads the "theme" property; on first run this stores and applies "dark".
            Library_BLE_Xamarin.Controllers.ThemesController.ChangeTheme((string)ConfigurationController.GetProperties("theme", "dark"));
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press, so the hardware back button does not pop the
            // page.
            return true;
        }

        public virtual void GenerateToolbarItems()
        {
        }

        protected virtual void ChangeEquipmentPickerVisibility()
        {
        }
    }
}
