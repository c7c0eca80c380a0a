/*
 * Switches the app's color palette by writing eight named color entries into
 * Application.Current.Resources. The theme name picks the colors, and any name not listed falls
 * back to dark. After the colors are written, the chosen name is saved through
 * ConfigurationController. Then the BLE device list's characteristics and service are asked to
 * update their values, so they are recalculated after the palette change. Application.Current must
 * exist before this runs, because every branch writes to its resources.
 */
using Xamarin.Forms;
using Plugin.DeviceInfo;

using Xamarin.Forms.Xaml;

namespace Library_BLE_Xamarin.Controllers
{
	public static class ThemesController
	{
		/// <summary>
		/// Names are compared exactly and by case, so "Light" and null both select the dark branch.
		/// </summary>
		public static void ChangeTheme (string theme)
		{
			// Each branch writes the same eight keys. Resources keep the last value written, so a
			// key that some branch leaves out would keep the previous theme's color. FromHex takes
			// the digits without "#".
			if(theme == "light") {
				Application.Current.Resources ["zallazoColorBackground"] = Color.FromHex ("f0f0f0");
				Application.Current.Resources ["zallazoColorCell"] = Color.FromHex("CFD8DC");
				Application.Current.Resources ["zallazoColorSelected"] = Color.FromHex("37a741");
				Application.Current.Resources ["zallazoColorAlerts"] = Color.FromHex("455A64");
				Application.Current.Resources ["zallazoTitle"] = Color.FromHex ("455A64");
				Application.Current.Resources ["zallazoColorPicker"] = Color.FromHex ("455A64");
				Application.Current.Resources ["zallazoColorWeather"] = Color.FromHex("78909C");
				Application.Current.Resources ["zallazoTextTimeslots"] = Color.FromHex("78909C");
			} else if(theme == "old") {
				Application.Current.Resources ["zallazoColorBackground"] = Color.FromHex ("36657f");
				Application.Current.Resources ["zallazoColorCell"] = Color.FromHex("64b0bb");
				Application.Current.Resources ["zallazoColorSelected"] = Color.FromHex("00CC00");
				Application.Current.Resources ["zallazoColorAlerts"] = Color.White;
				Application.Current.Resources ["zallazoTitle"] = Color.White;
				Application.Current.Resources ["zallazoColorPicker"] = Color.White;
				Application.Current.Resources ["zallazoColorWeather"] = Color.FromHex("e0e0e0");
				Application.Current.Resources ["zallazoTextTimeslots"] = Color.FromHex("e0e0e0");
			} else if(theme == "brownie") {
				Application.Current.Resources ["zallazoColorBackground"] = Color.FromHex ("7B4A12");
				Application.Current.Resources ["zallazoColorCell"] = Color.FromHex("E49135");
				Application.Current.Resources ["zallazoColorSelected"] = Color.FromHex("EFDD6F");
				Application.Current.Resources ["zallazoColorAlerts"] = Color.White;
				Application.Current.Resources ["zallazoTitle"] = Color.White;
				Application.Current.Resources ["zallazoColorPicker"] = Color.White;
				Application.Current.Resources ["zallazoColorWeather"] = Color.FromHex("e0e0e0");
				Application.Current.Resources ["zallazoTextTimeslots"] = Color.FromHex("e0e0e0");
			} else if(theme == "sugar") {
				Application.Current.Resources ["zallazoColorBackground"] = Color.FromHex ("cfd8dc");
				Application.Current.Resources ["zallazoColorCell"] = Color.FromHex("C2486C");
				Application.Current.Resources ["zallazoColorSelected"] = Color.FromHex("7CA19C");
				Application.Current.Resources ["zallazoColorAlerts"] = Color.FromHex ("C2486C");
				Application.Current.Resources ["zallazoTitle"] = Color.White;
				Application.Current.Resources ["zallazoColorPicker"] = Color.White;
				Application.Current.Resources ["zallazoColorWeather"] = Color.FromHex("e0e0e0");
				Application.Current.Resources ["zallazoTextTimeslots"] = Color.FromHex("e0e0e0");
			} else if(theme == "playa") {
				Application.Current.Resources ["zallazoColorBackground"] = Color.FromHex ("FFF0AA");
				Application.Current.Resources ["zallazoColorCell"] = Color.FromHex("56BAEC");
				Application.Current.Resources ["zallazoColorSelected"] = Color.FromHex("B0E57C");
				Application.Current.Resources ["zallazoColorAlerts"] = Color.FromHex ("56BAEC");
				Application.Current.Resources ["zallazoTitle"] = Color.FromHex ("5472C0");
				Application.Current.Resources ["zallazoColorPicker"] = Color.FromHex ("5472C0");
				Application.Current.Resources ["zallazoColorWeather"] = Color.White;
				Application.Current.Resources ["zallazoTextTimeslots"] = Color.FromHex ("FFF0AA");
			} else {
				// The name is rewritten before it is saved, so an unknown or null input is stored
				// as "dark" and loads that palette again.
				theme = "dark";
				Application.Current.Resources ["zallazoColorBackground"] = Color.FromHex ("1b2836");
				Application.Current.Resources ["zallazoColorCell"] = Color.FromHex ("314660");
				Application.Current.Resources ["zallazoColorSelected"] = Color.FromHex ("267f00");
				Application.Current.Resources ["zallazoColorAlerts"] = Color.White;
				Application.Current.Resources ["zallazoTitle"] = Color.White;
				Application.Current.Resources ["zallazoColorPicker"] = Color.White;
				Application.Current.Resources ["zallazoColorWeather"] = Color.FromHex ("8899a6");
				Application.Current.Resources ["zallazoTextTimeslots"] = Color.FromHex ("8899a6");
			}

			// Saves the normalized name, which for a known theme is the input itself.
			ConfigurationController.SetProperties("theme", theme);

            // The refresh runs only when the device list view model exists, and each
            // characteristic and the service is checked for null on its own. A partly connected
            // device still gets whatever parts it has updated.
            if (MainController.BleController.DeviceListVM != null)
            {
                if (MainController.BleController.DeviceListVM.Characteristic1 != null)
                    MainController.BleController.DeviceListVM.Characteristic1.UpdateValues();
                if (MainController.BleController.DeviceListVM.Characteristic2 != null)
                    MainController.BleController.DeviceListVM.Characteristic2.UpdateValues();
                if (MainController.BleController.DeviceListVM.Characteristic3 != null)
                    MainController.BleController.DeviceListVM.Characteristic3.UpdateValues();
                if (MainController.BleController.DeviceListVM.Characteristic4 != null)
                    MainController.BleController.DeviceListVM.Characteristic4.UpdateValues();

                if (MainController.BleController.DeviceListVM.ServiceZALLAZO != null)
                    MainController.BleController.DeviceListVM.ServiceZALLAZO.Update();
            }
        }
	}
}
