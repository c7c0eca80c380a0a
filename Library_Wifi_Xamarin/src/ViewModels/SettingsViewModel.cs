/*
 * Maps settings to bool properties: getters read ConfigurationController by key, and setters write
 * the value back under the same key.
 */
using Library_Wifi_Xamarin.Controllers;

namespace Library_Wifi_Xamarin.ViewModels
{
	public class SettingsViewModel : MvxNotifyViewModel
	{
		public bool backgroundStayConnected
		{
			get => (bool)ConfigurationController.GetProperties("backgroundStayConnected", false);
			set => ConfigurationController.SetProperties("backgroundStayConnected", value);
		}

		public bool useMetricSystem
		{
			get => (bool)ConfigurationController.GetProperties("useMetricSystem", true);
			set
			{
				ConfigurationController.SetProperties("useMetricSystem", value);
				// Also pushes the choice into the open main page's weather data, and skips this
				// while no main page exists.
				if (MainWifiController.MainPage != null)
					MainWifiController.MainPage.bindingContext.Location.Weather.UseMetricSystem = value;
			}
		}

		public bool useMesures => ConfigurationController.UseMesures;
	}
}
