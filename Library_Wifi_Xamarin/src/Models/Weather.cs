/*
 * Holds one weather report as display strings, with temperature and wind in both units. Every text
 * field starts as a single space and IsWeatherOk starts false until real data is assigned.
 * UseMetricSystem loads the stored preference lazily.
 */
using System;
using Library_Wifi_Xamarin.Controllers;
using MvvmCross.Core.ViewModels;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.Models
{
    public class Weather : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Set after the first get so that the stored preference is read only once.
        /// </summary>
        private bool _initializeUseMetricSystem = false;
        private bool _useMetricSystem;

        public String Title { get; set; }

        public String Temperature { get; set; }
        public String TemperatureCelsius { get; set; }
        public String TemperatureFahrenheit { get; set; }

        public String Wind { get; set; }
        public String WindKmH { get; set; }
        public String WindMpH { get; set; }

        public String Humidity { get; set; }

        public String Visibility { get; set; }

        public String Description { get; set; }

        public String Icon { get; set; }

        public bool UseMetricSystem
        {
            get
            {
                if (!_initializeUseMetricSystem)
                {
                    // Reads "useMetricSystem"; when the key is absent, this stores true and
                    // returns it.
                    _useMetricSystem = (bool)ConfigurationController.GetProperties("useMetricSystem", true);
                    _initializeUseMetricSystem = true;
                }

                return _useMetricSystem;
            }
            // Changes only the in-memory value and raises the change notification.
            set
            {
                _useMetricSystem = value;
                RaisePropertyChanged("UseMetricSystem");
            }
        }

        public String Sunrise { get; set; }
        public String Sunset { get; set; }
        public Boolean IsWeatherOk { get; set; }

        public Weather()
        {
            
            Title = " ";

            Temperature = " ";
            TemperatureCelsius = " ";
            TemperatureFahrenheit = " ";


            Wind = " ";
            WindKmH = " ";
            WindMpH = " ";

            Humidity = " ";
            Visibility = " ";

            Description = " ";
            Icon = " ";

            Sunrise = " ";
            Sunset = " ";
            
            IsWeatherOk = false;
        }
    }

}
