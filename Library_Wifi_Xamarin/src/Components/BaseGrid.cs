/*
 * Provides a base grid for components that redraw when device characteristic values change. On
 * each binding context change, it subscribes one shared handler to PropertyChanged on up to five
 * characteristic objects. These objects are reached through the main page's wifi and BLE device
 * list view models. Any change then calls updateLights, which is empty here and meant for
 * subclasses to override. It also offers a tap helper and an hours to half-hours conversion.
 */
namespace Library_Wifi_Xamarin.Components
{
	using Library_Wifi_Xamarin.Controllers;
	using Library_Wifi_Xamarin.ViewModels;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
    using Color = Xamarin.Forms.Color;

    public class BaseGrid : Grid
	{
		/// <summary>
		/// A null BindingContext gives null; a context of another type throws InvalidCastException.
		/// </summary>
		protected MvxNotifyViewModel bindingContext { get { return (MvxNotifyViewModel)BindingContext; } }

		public BaseGrid() : base()
		{
		}

        /// <summary>
        /// Each single tap on elementTapped flips IsVisible on elementToHide, so taps alternate
        /// between hiding and showing it.
        /// </summary>
        protected TapGestureRecognizer CreateAnimation(View elementTapped, VisualElement elementToHide, double height = 0)
        {
            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tap.Tapped += (sender, args) =>
            {
                elementToHide.IsVisible = !elementToHide.IsVisible;
            };
            elementTapped.GestureRecognizers.Add(tap);

			return tap;
        }

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			// Each characteristic is checked separately, so a missing list or characteristic only
			// skips that one subscription.
			if (MainWifiController.MainPage?.bindingContext?.DeviceWifiListVM?.Characteristic1 != null)
			{
                // Removing before adding keeps exactly one subscription when the context changes
                // repeatedly; removing an unattached handler does nothing.
                MainWifiController.MainPage.bindingContext.DeviceWifiListVM.Characteristic1.PropertyChanged -= CharacteristicPropertyChanged;
                MainWifiController.MainPage.bindingContext.DeviceWifiListVM.Characteristic1.PropertyChanged += CharacteristicPropertyChanged;
            }

            if (MainWifiController.MainPage?.bindingContext?.DeviceBleListVM?.Characteristic1 != null)
            {
                MainWifiController.MainPage.bindingContext.DeviceBleListVM.Characteristic1.PropertyChanged -= CharacteristicPropertyChanged;
                MainWifiController.MainPage.bindingContext.DeviceBleListVM.Characteristic1.PropertyChanged += CharacteristicPropertyChanged;
            }

            if (MainWifiController.MainPage?.bindingContext?.DeviceBleListVM?.Characteristic2 != null)
            {
                MainWifiController.MainPage.bindingContext.DeviceBleListVM.Characteristic2.PropertyChanged -= CharacteristicPropertyChanged;
                MainWifiController.MainPage.bindingContext.DeviceBleListVM.Characteristic2.PropertyChanged += CharacteristicPropertyChanged;
            }

            if (MainWifiController.MainPage?.bindingContext?.DeviceBleListVM?.Characteristic3 != null)
            {
                MainWifiController.MainPage.bindingContext.DeviceBleListVM.Characteristic3.PropertyChanged -= CharacteristicPropertyChanged;
                MainWifiController.MainPage.bindingContext.DeviceBleListVM.Characteristic3.PropertyChanged += CharacteristicPropertyChanged;
            }

            if (MainWifiController.MainPage?.bindingContext?.DeviceBleListVM?.Characteristic4 != null)
            {
                MainWifiController.MainPage.bindingContext.DeviceBleListVM.Characteristic4.PropertyChanged -= CharacteristicPropertyChanged;
                MainWifiController.MainPage.bindingContext.DeviceBleListVM.Characteristic4.PropertyChanged += CharacteristicPropertyChanged;
            }
		}

		/// <summary>
		/// The property name is ignored, so any change on any watched characteristic triggers
		/// updateLights.
		/// </summary>
		protected virtual void CharacteristicPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			updateLights();
		}

        protected virtual void updateLights()
		{

		}

		/// <summary>
		/// Decimal rounding is to even: 1.3 hours gives 2.6, which rounds to 3; 1.25 hours gives
		/// 2.5, which rounds to 2. NaN or huge values overflow the decimal cast.
		/// </summary>
		public int GetHalfHours(double hours)
		{
			return (int)System.Math.Round((decimal)(hours * 2));
		}
	}
}
