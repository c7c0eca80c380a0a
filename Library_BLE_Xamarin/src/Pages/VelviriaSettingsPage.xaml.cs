/*
 * Settings page whose content comes entirely from XAML. Like SettingsPage, it sends a back-button
 * press when it disappears, and it inherits the base page's theme and commands.
 */
using Library_BLE_Xamarin.Controllers;
using Library_BLE_Xamarin.ViewModels;
using MvvmCross.Core.ViewModels;
using Rg.Plugins.Popup.Extensions;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_BLE_Xamarin.Pages
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class VelviriaSettingsPage : BaseContentPage
    {
        public VelviriaSettingsPage() : base()
        {
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            base.SendBackButtonPressed();
        }
    }

}
