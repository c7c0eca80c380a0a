/*
 * Temperature grid with two taps. One tap, shared by TemperaturePart and TemperatureIcon, flips
 * four weather views between folded and unfolded states. The other tap refreshes the weather.
 */
using System;
using Xamarin.Forms;
#region
using Library_BLE_Xamarin.ViewModels;
using Library_BLE_Xamarin.Controllers;
using Acr.UserDialogs;
using Xamarin.Forms.Xaml;
#endregion

namespace Library_BLE_Xamarin.Components
{
    public partial class Temperature : BaseGrid
    {
        public Temperature()
        {
            InitializeComponent();

            var tapGestureRecognizer = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };

            tapGestureRecognizer.Tapped += (sender, args) =>
            {
                WeaterRefresh.IsVisible = !WeaterRefresh.IsVisible;
                WeaterPart.IsVisible = !WeaterPart.IsVisible;
                WeaterUnfold.IsVisible = !WeaterUnfold.IsVisible;
                WeaterFold.IsVisible = !WeaterFold.IsVisible;
            };
            TemperaturePart.GestureRecognizers.Add(tapGestureRecognizer);
            TemperatureIcon.GestureRecognizers.Add(tapGestureRecognizer);

            var tapGestureRecognizer1 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };

            // Refresh runs in order: show a translated loading message, update the device
            // position, fetch weather for the new latitude and longitude, store it on
            // Location.Weather, then hide the loading message; the position is obtained first so
            // the coordinates passed are current.
            tapGestureRecognizer1.Tapped += async (sender, args) =>
            {
                MainController.UserDialogs.ShowLoading(MainController.Translator["refresh"]);
                await bindingContext.Location.GetPosition();
                bindingContext.Location.Weather = await WeatherController.GetWeather(bindingContext?.Location?.Latitude, bindingContext?.Location?.Longitude);
                MainController.UserDialogs.HideLoading();
            };
            WeaterRefresh.GestureRecognizers.Add(tapGestureRecognizer1);
        }
    }
}
