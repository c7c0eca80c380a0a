/*
 * Starts the app as the Meteor variant by selecting Meteor hardware in the shared configuration,
 * then opens MainViewModel first.
 */
using MvvmCross.Core.ViewModels;
using Library_Wifi_Xamarin;
using Meteor_Xamarin.ViewModels;

namespace Meteor_Xamarin
{
    public class MeteorApplication : MvxApplication
    {
        public MeteorApplication()
        {
            Library_Wifi_Xamarin.Controllers.ConfigurationController.Hardware = Library_Wifi_Xamarin.Controllers.Hardwares.Meteor;
            RegisterAppStart<MainViewModel>();
        }
    }
}
