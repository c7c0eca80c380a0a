/*
 * Starts App Center reporting when the MvvmCross Forms app launches, with the app secret chosen by
 * the configured hardware. OnStart reads ConfigurationController.Hardware, passes the matching
 * per-platform secret string to App Center together with the Analytics and Crashes services, and
 * logs each step through DebugController.
 */
#pragma warning disable 1591

namespace Library_Wifi_Xamarin
{
	public partial class FormsAppZALLAZO : global::MvvmCross.Forms.Presenter.Core.MvxFormsApp
	{
		public FormsAppZALLAZO ()
		{
			this.InitializeComponent ();
		}
		/// <summary>
		/// Runs on app launch. The App Center service is only started here, so analytics and crash
		/// reporting begin from this point.
		/// </summary>
		protected override void OnStart()
		{
            // Handle when your app starts

            string methodName = "OnStart";

            Library_Wifi_Xamarin.Controllers.DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Start of configuration for AppCenter");

            // Each secret string has semicolon-separated android, uwp and ios entries, and App
            // Center uses the entry for the running platform.
            switch (Controllers.ConfigurationController.Hardware)
            {
                case Controllers.Hardwares.Meteor:
                    Microsoft.AppCenter.AppCenter.Start("android={Your Meteor Android App secret here};" +
                    "uwp={Your UWP App secret here};" +
                    "ios={Your Meteor iOS App secret here};",
                    typeof(Microsoft.AppCenter.Analytics.Analytics), typeof(Microsoft.AppCenter.Crashes.Crashes));

                    Library_Wifi_Xamarin.Controllers.DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Association of the Meteor application with the AppCenter : successful");
                    break;
                case Controllers.Hardwares.IxrinixRcPlusWifi:
                    Microsoft.AppCenter.AppCenter.Start("android={Your Ixrinix Android App secret here};" +
                    "uwp={Your UWP App secret here};" +
                    "ios={Your Ixrinix iOS App secret here};",
                    typeof(Microsoft.AppCenter.Analytics.Analytics), typeof(Microsoft.AppCenter.Crashes.Crashes));

                    Library_Wifi_Xamarin.Controllers.DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "Association of the Ixrinix WiL application with the AppCenter : successful");
                    break;
                // For any other hardware value, App Center is never started and no analytics or
                // crash reports are sent. The unmatched value is logged along with the error.
                default:
                    Library_Wifi_Xamarin.Controllers.DebugController.PrintToConsole(GetType().Name, methodName, "ERROR", "No configuration for AppCenter found", Controllers.ConfigurationController.Hardware);
                    break;
            }
            
        }
	}
}
