using MvvmCross.Core.ViewModels;

using Library_BLE_Xamarin.Controllers;

namespace Library_BLE_Xamarin.ViewModels
{
	/// <summary>
	/// Controls the behaviour of the general settings.
	/// </summary>
	public class SettingsViewModel : MvxNotifyViewModel
    {
		/// <value>Sets or gets if the bluetooth connection is kept while the app is in background.</value>
		public bool backgroundStayConnected
        {
            // The stored value must be a boxed bool, or this cast throws. If the key was never
            // saved, the setting reads false.
            get { return (bool)ConfigurationController.GetProperties("backgroundStayConnected", false); }
            set { ConfigurationController.SetProperties("backgroundStayConnected", value); }
        }

		/// <value>Sets or gets if the metric unit system is activated.</value>
		public bool useMetricSystem
        {
            // If the key was never saved, metric units read as on.
            get { return (bool)ConfigurationController.GetProperties("useMetricSystem", true); }
            set
            {
                ConfigurationController.SetProperties("useMetricSystem", value);
                // The main page may not exist yet. Then only the stored value changes, and the
                // weather data picks it up later.
                if (MainController.MainPage != null)
                    MainController.MainPage.bindingContext.Location.Weather.UseMetricSystem = value;
            }
        }

		/// <value>Sets or gets if the mesures are activated.</value>
        public bool useMesures
        {
            // This is read-only here, so it cannot be changed from this screen.
            get { return ConfigurationController.UseMesures; }
        }
    }
}
