using System;
using System.Linq;
using Xamarin.Forms;

using Library_Wifi_Xamarin.Controllers;

namespace Library_Wifi_Xamarin.Components{
	//This class regroup methods related to communication with the connected object.

	public class RCplus: Grid{


		/// <summary>
		/// Mode is : "c1" for new mode and "c3", in these modes you need to choose the basic colors that you want (white is prefer for mode 1).
		/// c1: (Max,Max,Max,Max) according to the colors chose at the beginning.
		/// c3: blue or green, as the logic says the max color (Max) can be different, according to the color chosen at the begining. 
		/// </summary>"c1", "c3"
		/// 
		public String mode_color {get; set;}





		/// <summary>
		/// "conf4": (to set) in mode 4 (our current mode), "conf3" in mode 3.
		/// </summary>
		private readonly string m2b_conf4 = "c4";



		/// <summary>
		/// No setup is done here. mode_color stays null until it is assigned.
		/// </summary>
		public RCplus()
		{

		}



		/// <summary>
		/// When a color is tapped, we change the color of the object to it. Currently avaible for BIOD device. Useful in mode 1(temporary feature) and in mode 3 to select a perpetual color.
		/// </summary>
		/// <param name="icon"></param>
		/// asyncTask
		public void CreateEventChangeColor(View icon, String color){

			// Each call adds a new recognizer, so calling this twice on the same icon sends two
			// commands per tap.
			var handleTouch = new TapGestureRecognizer{ NumberOfTapsRequired = 1 };

			// The handler is async but awaits nothing, so everything in it runs synchronously on
			// the tap.
			handleTouch.Tapped +=  async (sender, args) =>
			{
				DebugController.PrintToConsole(GetType().Name, "CreateEventChangeColor", "INFOS", "tapped");
				// Called on every tap, before the accept check, so it runs for refused taps too.
				MainWifiController.MainPage.AllowOneWrite();
				DebugController.PrintToConsole(GetType().Name, "CreateEventChangeColor", "INFOS","AllowOneWrite");
				DebugController.PrintToConsole(GetType().Name, "CreateEventChangeColor", "INFOS","touched", MainWifiController.MainPage.touched);
				// && binds tighter than ||, so this reads (not loading and on) or spam allowed.
				// With debug_autorise_spam set, a tap is accepted even while loading or switched
				// off.
				if (!MainWifiController.isLoading && MainWifiController.IsOn() ||MainWifiController.popupSecretDebugMenu.debug_autorise_spam)
				{
					// Set before the write starts, so a second tap on any of these icons is
					// refused until isLoading goes back to false. This handler never clears it.
					MainWifiController.isLoading = true;
					DebugController.PrintToConsole(GetType().Name, "CreateEventChangeColor", "INFOS","MainWifiController.isLoading",MainWifiController.isLoading);
					DebugController.PrintToConsole(GetType().Name, "CreateEventChangeColor", "INFOS", "tap accepted");
					DebugController.PrintToConsole(GetType().Name, "CreateEventChangeColor", "INFOS", "startLoading");
					// The loading indicator is started before the write, so it shows even if the
					// write fails right away.
					LoadingController.StartLoading(MainWifiController.Translator["updating"]);

					DebugController.PrintToConsole(GetType().Name, "CreateEventChangeColor", "INFOS", "WriteToDeviceZALLAZO");
					// The tapped colour is sent as given, under the current mode_color, so
					// mode_color should be set before icons are tapped.
					MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO(mode_color, color);
				} else {
					DebugController.PrintToConsole(GetType().Name, "CreateEventChangeColor", "INFOS", "tap refused");
					// Every refused tap goes here, whether the device was busy or switched off.
					ErrorController.CheckTouchRefused();
				}
			};

			icon.GestureRecognizers.Add(handleTouch);
		}

		/// <summary>
		/// Useful to select manually the power you want
		/// </summary>
		/// <param name="icon"></param>
		/// asyncTask
		public void CreateEventPowerColor(View icon){

			var handleTouch = new TapGestureRecognizer{ NumberOfTapsRequired = 1 };

			handleTouch.Tapped +=  async (sender, args) =>
			{
				DebugController.PrintToConsole(GetType().Name, "CreateEventPowerColor", "INFOS", "tapped");
				MainWifiController.MainPage.AllowOneWrite();
				DebugController.PrintToConsole(GetType().Name, "CreateEventPowerColor", "INFOS","AllowOneWrite");
				if (!MainWifiController.isLoading && MainWifiController.IsOn() || MainWifiController.popupSecretDebugMenu.debug_autorise_spam)
				{
					MainWifiController.isLoading = true;
					DebugController.PrintToConsole(GetType().Name, "CreateEventPowerColor", "INFOS","MainWifiController.isLoading",MainWifiController.isLoading);
					DebugController.PrintToConsole(GetType().Name, "CreateEventPowerColor", "INFOS", "tap accepted");
					DebugController.PrintToConsole(GetType().Name, "CreateEventPowerColor", "INFOS", "startLoading");
					LoadingController.StartLoading(MainWifiController.Translator["updating"]);

					DebugController.PrintToConsole(GetType().Name, "CreateEventPowerColor", "INFOS", "WriteToDeviceZALLAZO");
					// Sends the fixed value "-1" as the colour under the current mode_color,
					// instead of a real colour.
					MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO(mode_color, (-1).ToString());
				} else {
					DebugController.PrintToConsole(GetType().Name, "CreateEventPowerColor", "INFOS", "tap refused");
					ErrorController.CheckTouchRefused();
				}
			};

			icon.GestureRecognizers.Add(handleTouch);
		}

		/// <summary>
		/// BIOD: To set the brightness you can call this function. For BIOD it allows to change from one color to another. This function is almost useless.
		/// </summary>
		/// asyncTask
		public void CreateEventBrightnessColor(View icon,int val){

			var handleTouch = new TapGestureRecognizer { NumberOfTapsRequired = 1 };

			handleTouch.Tapped += async (sender, args) => {
				DebugController.PrintToConsole(GetType().Name, "CreateEventBrightnessColor", "INFOS", "tapped");
				MainWifiController.MainPage.AllowOneWrite();
				DebugController.PrintToConsole(GetType().Name, "CreateEventBrightnessColor", "INFOS", "AllowOneWrite");
				if (!MainWifiController.isLoading && MainWifiController.IsOn() || MainWifiController.popupSecretDebugMenu.debug_autorise_spam)
				{
					MainWifiController.isLoading = true;
					DebugController.PrintToConsole(GetType().Name, "CreateEventBrightnessColor", "INFOS", "MainWifiController.isLoading", MainWifiController.isLoading);
					DebugController.PrintToConsole(GetType().Name, "CreateEventBrightnessColor", "INFOS", "tap accepted");
					DebugController.PrintToConsole(GetType().Name, "CreateEventBrightnessColor", "INFOS", "startLoading");
					LoadingController.StartLoading(MainWifiController.Translator["updating"]);

					DebugController.PrintToConsole(GetType().Name, "CreateEventBrightnessColor", "INFOS", "WriteToDeviceZALLAZO");
					// Always sent under m2b_conf4 ("c4"), whatever mode_color is. For example, val
					// = 3 gives the payload "[4,3]". val goes in with no range check, so negative
					// or large values pass through unchanged.
					MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO(m2b_conf4, "[4,".ToString() + val.ToString() +"]");
				} else {
					DebugController.PrintToConsole(GetType().Name, "CreateEventBrightnessColor", "INFOS", "tap refused");
					ErrorController.CheckTouchRefused();
				}
			};

			icon.GestureRecognizers.Add(handleTouch);}

		/// <summary>
		/// BIODv3 / BIODv3.1 : To set the speed of the program you should call this function. It will be more accurate than the sets. The goupe import the automatic speed program whenerver it wants plus this function reduce the new speed
		/// </summary>
		/// asyncTask
		public void CreateEventSpeedColor(View icon,int val){

			var handleTouch = new TapGestureRecognizer { NumberOfTapsRequired = 1 };

			handleTouch.Tapped += async (sender, args) => {
				DebugController.PrintToConsole(GetType().Name, "CreateEventSpeedColor", "INFOS", "tapped");
				MainWifiController.MainPage.AllowOneWrite();
				DebugController.PrintToConsole(GetType().Name, "CreateEventSpeedColor", "INFOS", "AllowOneWrite");
				if (!MainWifiController.isLoading && MainWifiController.IsOn() || MainWifiController.popupSecretDebugMenu.debug_autorise_spam)
				{
					MainWifiController.isLoading = true;
					DebugController.PrintToConsole(GetType().Name, "CreateEventSpeedColor", "INFOS", "MainWifiController.isLoading", MainWifiController.isLoading);
					DebugController.PrintToConsole(GetType().Name, "CreateEventSpeedColor", "INFOS", "tap accepted");
					DebugController.PrintToConsole(GetType().Name, "CreateEventSpeedColor", "INFOS", "startLoading");
					LoadingController.StartLoading(MainWifiController.Translator["updating"]);

					DebugController.PrintToConsole(GetType().Name, "CreateEventSpeedColor", "INFOS", "WriteToDeviceZALLAZO");
					// Same format as the brightness command but with a leading 6. For example, val
					// = 10 gives "[6,10]" under "c4".
					MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO(m2b_conf4, "[6,".ToString() + val.ToString() +"]");
				} else {
					DebugController.PrintToConsole(GetType().Name, "CreateEventSpeedColor", "INFOS", "tap refused");
					ErrorController.CheckTouchRefused();
				}
			};

			icon.GestureRecognizers.Add(handleTouch);}

		/// <summary>
		/// It controls the visibility. Why not just use the visibility binding on xaml? Because tapping the same button should disapear happear the slider.
		/// </summary>
		public void CreateEventVisibility(View iconClicked,View iconToShow1=null, View iconToShow2 =null, View iconToShow3 = null, View iconToShow4 = null,View iconToHide1=null, View iconToHide2 =null, View iconToHide3 = null, View iconToHide4 = null){
			var handleTouch = new TapGestureRecognizer{ NumberOfTapsRequired = 1 };

			// Show targets are toggled, so a second tap on the same icon hides what the first tap
			// showed. Hide targets are only ever set to false. A view passed as both a show and a
			// hide target ends up hidden, because the hide steps run last.
			handleTouch.Tapped +=  (sender, args) =>
			{
				// Every target is optional. Null slots are skipped, so a call with only
				// iconClicked adds a recognizer that does nothing.
				if (iconToShow1 != null)
					iconToShow1.IsVisible = !iconToShow1.IsVisible;

				if (iconToShow2 != null)
					iconToShow2.IsVisible = !iconToShow2.IsVisible;

				if (iconToShow3 != null)
					iconToShow3.IsVisible = !iconToShow3.IsVisible;

				if (iconToShow4 != null)
					iconToShow4.IsVisible = !iconToShow4.IsVisible;

				if (iconToHide1 != null)
					iconToHide1.IsVisible = false;

				if (iconToHide2 != null)
					iconToHide2.IsVisible = false;

				if (iconToHide3 != null)
					iconToHide3.IsVisible = false;

				if (iconToHide4 != null)
					iconToHide4.IsVisible = false;
			};

			// Recognizers add up on iconClicked. Registering the same view twice toggles it twice,
			// which leaves it unchanged.
			iconClicked.GestureRecognizers.Add(handleTouch);
		}
	}
}
