/*
 * A static hub that gives the whole app one shared instance of each service. The dialogs and main
 * page must be assigned from outside. The controllers and the shutdown popup are created when the
 * class is first used. Other controllers reach dialogs, the translator and the BLE controller
 * through it.
 */
using Library_BLE_Xamarin.Pages;
using Library_BLE_Xamarin.Components;
using Rg.Plugins.Popup.Services;
using Library_BLE_Xamarin.ViewModels;
using Library_BLE_Xamarin.Cells;
using Library_BLE_Xamarin.DependencyServices;
using XLabs.Platform.Device;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Exceptions;
using Plugin.BLE.Abstractions;

using System.Net.Http;
using Xamarin.Forms;

using MvvmCross.Platform;
using Newtonsoft.Json;
using Acr.UserDialogs;
using Library_BLE_Xamarin.Models;

namespace Library_BLE_Xamarin.Controllers
{
	public static class MainController
    {
		/// <summary>
		/// Has no default value. Callers such as LocationController and WeatherController call it
		/// directly, so it must be assigned before they run.
		/// </summary>
		public static IUserDialogs UserDialogs { get; set; }
		public static BaseContentPage MainPage { get; set; }

		/// <summary>
		/// Always returns false.
		/// </summary>
		public static bool isDebug { get { return false; } }

        public static BluetoothManagerController BleController { get; set; } = new BluetoothManagerController();
		public static LocationController Location { get; set; } = new LocationController ();
		public static TranslatorController Translator { get; set; } = new TranslatorController ();
		public static FormulaController Formula { get; set; } = new FormulaController ();
		

		public static AutomaticShutdown popupAutomaticShutdown = new AutomaticShutdown ();
	}
}
