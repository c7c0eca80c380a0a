/*
 * Settings page. The constructor wires six theme tiles to ThemesController. Once a software
 * version has been read, it also shows a rename control that opens a text popup. For every
 * hardware model except Ixrinix RC+, it adds a hidden toolbar button that opens a numeric popup on
 * the fourth tap. Both popups are reused, and each tap gives them a fresh ChangeTextKeyViewModel.
 */
using Library_BLE_Xamarin.ViewModels;
using MvvmCross.Core.ViewModels;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Library_BLE_Xamarin.Controllers;
using Library_BLE_Xamarin.Components;

namespace Library_BLE_Xamarin.Pages
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class SettingsPage : BaseContentPage
    {
        /// <summary>
        /// Each popup is created once per page and reused; only its BindingContext is replaced
        /// before it is pushed.
        /// </summary>
        ChangeTextKey popupChangeDisplayName = new ChangeTextKey();
        ChangeTextKey popupChangeDisplayNumber = new ChangeTextKey();
        /// <summary>
        /// Counts taps on the hidden toolbar item. It is reset when the page appears and after the
        /// number popup opens.
        /// </summary>
        int tappedDisplayNumber = 0;

        public SettingsPage() : base()
        {
            InitializeComponent();
            InitializeThemes();

            // SoftwareVersion stays 0.0 until it is assigned, so neither the rename control nor
            // the hidden button is set up before then.
            if (ConfigurationController.SoftwareVersion > 0.0)
            {
                change_name.IsVisible = true;
                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.NumberOfTapsRequired = 1;
                tapGestureRecognizer.Tapped += async (object sender, EventArgs args) =>
                {

                    var vm = new ChangeTextKeyViewModel();
                    vm.keyboard = Keyboard.Text;
                    vm.limit = 8;
                    vm.textTitle = MainController.Translator["change_name"];
                    vm.changeTitle = true;
                    // The entry starts with the main page's current title, and changeTitle is true
                    // here, unlike the number popup.
                    vm.textEntry = MainController.MainPage.Title;
                    vm.key = "na";
                    popupChangeDisplayName.BindingContext = vm;

                    await Navigation.PushPopupAsync(popupChangeDisplayName);
                };
                change_name.GestureRecognizers.Add(tapGestureRecognizer);
                 
                // Every hardware model except Ixrinix RC+ gets the hidden number control, and its
                // existing toolbar items are cleared first.
                if (ConfigurationController.Hardware != Hardwares.IxrinixRCplus)
                {
                    ToolbarItems.Clear();
                    ToolbarItems.Add(new ToolbarItem
                    {
                        Icon = "ic_transparent",
                        Order = ToolbarItemOrder.Primary,
                        Command = new MvxCommand(async () => 
                        {
                            // There is no time window: taps 1 to 3 only increment the counter, and
                            // the fourth tap builds the view model, awaits the push and resets the
                            // count to 0. Taps spread over a whole visit still add up.
                            tappedDisplayNumber++;
                            if (tappedDisplayNumber == 4)
                            {
                                var vm1 = new ChangeTextKeyViewModel();
                                vm1.keyboard = Keyboard.Numeric;
                                vm1.limit = 1;
                                vm1.textTitle = MainController.Translator["change_number"];
                                vm1.changeTitle = false;
                                // Prefilled with the current DisplayNumber, using a numeric
                                // keyboard.
                                vm1.textEntry = ConfigurationController.DisplayNumber;
                                vm1.key = "nu";
                                popupChangeDisplayNumber.BindingContext = vm1;

                                await Navigation.PushPopupAsync(popupChangeDisplayNumber);
                                tappedDisplayNumber = 0;
                            }
                        })
                    });
                }
            }
        }

        protected override void OnAppearing()
        {
            // Starts each visit from zero, so partial tap counts from an earlier visit do not
            // carry over.
            tappedDisplayNumber = 0;
        }

        protected override void OnDisappearing()
        {
            // Calls OnBackButtonPressed, which BaseContentPage overrides to return true.
            base.SendBackButtonPressed();
        }

        /// <summary>
        /// Gives each of the six theme tiles a single-tap recognizer that passes a fixed theme name
        /// to ThemesController.ChangeTheme. The names must match the ones that controller
        /// recognizes.
        /// </summary>
        private void InitializeThemes()
        {
            var tapLight = new TapGestureRecognizer();
            tapLight.NumberOfTapsRequired = 1;
            tapLight.Tapped += (object sender, EventArgs args) => {
                ThemesController.ChangeTheme("light");
            };
            themes_light.GestureRecognizers.Add(tapLight);

            var tapDark = new TapGestureRecognizer();
            tapDark.NumberOfTapsRequired = 1;
            tapDark.Tapped += (object sender, EventArgs args) => {
                ThemesController.ChangeTheme("dark");
            };
            themes_dark.GestureRecognizers.Add(tapDark);

            var tapOld = new TapGestureRecognizer();
            tapOld.NumberOfTapsRequired = 1;
            tapOld.Tapped += (object sender, EventArgs args) => {
                ThemesController.ChangeTheme("old");
            };
            themes_old.GestureRecognizers.Add(tapOld);

            var tapSugar = new TapGestureRecognizer();
            tapSugar.NumberOfTapsRequired = 1;
            tapSugar.Tapped += (object sender, EventArgs args) => {
                ThemesController.ChangeTheme("sugar");
            };
            themes_sugar.GestureRecognizers.Add(tapSugar);

            var tapBrownie = new TapGestureRecognizer();
            tapBrownie.NumberOfTapsRequired = 1;
            tapBrownie.Tapped += (object sender, EventArgs args) => {
                ThemesController.ChangeTheme("brownie");
            };
            themes_brownie.GestureRecognizers.Add(tapBrownie);

            var tapPlaya = new TapGestureRecognizer();
            tapPlaya.NumberOfTapsRequired = 1;
            tapPlaya.Tapped += (object sender, EventArgs args) => {
                ThemesController.ChangeTheme("playa");
            };
            themes_playa.GestureRecognizers.Add(tapPlaya);
        }
    }
}
