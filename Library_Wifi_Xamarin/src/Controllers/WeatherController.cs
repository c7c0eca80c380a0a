/*
 * Fetches current conditions for a latitude and longitude from an OpenWeatherMap-style endpoint
 * and turns the JSON reply into a Weather model of display strings. GetWeather builds the query
 * and awaits GetDataFromService for the parsed JSON. It then fills in temperature, wind, sky text,
 * icon name and local sunrise and sunset times. Any failure yields a Weather with IsWeatherOk
 * false instead of an exception, and the static Refreshed flag is raised only after a full parse.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Library_Wifi_Xamarin.Models;
using MvvmCross.Platform;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Library_Wifi_Xamarin.Controllers
{
    public static class WeatherController
    {
        const string mc = "WeatherController.cs";

        /// <summary>
        /// Set to true by GetWeather after a successful parse; nothing in this file sets it back to
        /// false.
        /// </summary>
        public static bool Refreshed = false;

        /// <summary>Get Weather</summary>
        public static async Task<Weather> GetWeather(string lat, string lon)
        {
            // Current weather
            Weather weather = new Weather();
            weather.IsWeatherOk = false;

            // Get Query String
            string apiKey = "YOUR_OPENWEATHERMAP_API_KEY";
            // The base address comes from the POOL_WEATHER_URL environment variable when it is
            // set. No units parameter is sent, so the service returns temperatures in kelvin.
            string queryString = (Environment.GetEnvironmentVariable("POOL_WEATHER_URL") ?? "http://api.openweathermap.org") + "/data/2.5/weather?lat=" + lat + "&lon=" + lon + "&lang="+ ConfigurationController.lang + "&appid=" + apiKey;
            DebugController.PrintToConsole("WeatherController", "GetWeather", "INFOS", "queryString", queryString);

            // Create Http Request
            JContainer dataObject = await GetDataFromService(queryString).ConfigureAwait(false);
            // The await above uses ConfigureAwait(false), so this block may run on a thread-pool
            // thread. An exception here leaves IsWeatherOk false, with whatever fields were
            // already filled.
            try
            {
                if (dataObject != null)
                {
                    // A reply without a "weather" entry, such as an error reply, takes the else
                    // branch, which puts the reply's "message" text in the title.
                    if (dataObject["weather"] != null)
                    {

                        // Save Weather
                        weather.Title = (string)dataObject["name"];
                        weather.Humidity = (string)dataObject["main"]["humidity"] + " %";
                        // The sky category is passed through MainWifiController.Translator, and
                        // the service's own description is appended in brackets as returned.
                        weather.Visibility = MainWifiController.Translator[(string)dataObject["weather"][0]["main"]] + " (" + (string)dataObject["weather"][0]["description"] + ")";
                        // The service's icon code gets an "ic_" prefix to form an image name, for
                        // example "10d" becomes "ic_10d".
                        weather.Icon = "ic_"+(string)dataObject["weather"][0]["icon"];

                        double winMILE = (double)dataObject["wind"]["speed"];
                        // The speed is treated as miles per hour and converted at 1.609344 km per
                        // mile: 10 becomes 16.09344, which is shown as 16.1.
                        double winKPH = winMILE * 1.609344;
                        double winMILERounded = Math.Round(winMILE, 1);
                        double winKPHRounded = Math.Round(winKPH, 1);
                        weather.WindMpH = winMILERounded.ToString() + "";
                        weather.WindKmH = winKPHRounded.ToString() + "";
                        weather.Wind = winKPHRounded.ToString() + " KmH / " + winMILERounded.ToString() + " MpH";

                        double temp = (double)dataObject["main"]["temp"];
                        // From kelvin, 293.15 gives 293.15 × 1.8 − 459.67 = 68 °F and 293.15 −
                        // 273.15 = 20 °C. Each is rounded to one decimal and printed as "20°C /
                        // 68°F", because a whole double prints without ".0".
                        double fahrenheit = Math.Round(temp * 1.8 - 459.67, 1);
                        double celsius = Math.Round(temp - 273.15, 1);
                        weather.TemperatureCelsius = celsius.ToString() + "°C";
                        weather.TemperatureFahrenheit = fahrenheit.ToString() + "°F";
                        weather.Temperature = celsius.ToString() + "°C / " + fahrenheit.ToString() + "°F";

                        // Measurement of time, which is represented by DateTime
                        DateTime initDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);

                        // Parse
                        DateTime sunriseDateTime = initDate.AddSeconds((double)dataObject["sys"]["sunrise"]);
                        // The sunrise and sunset values are Unix seconds added to the 1970 epoch,
                        // then marked UTC and converted to the device's local zone. The times
                        // therefore follow the device's zone, not the location's.
                        DateTime sunsetDateTime = initDate.AddSeconds((double)dataObject["sys"]["sunset"]);
                        TimeSpan utcOffset = System.TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
                        DateTime sunrise = DateTime.SpecifyKind(sunriseDateTime, DateTimeKind.Utc).ToLocalTime();
                        DateTime sunset = DateTime.SpecifyKind(sunsetDateTime, DateTimeKind.Utc).ToLocalTime();

                        // Save
                        weather.Sunrise = MainWifiController.Translator["weather_sunrise"] + ": " + sunrise.TimeOfDay.ToString() + " (UTC " + utcOffset.TotalHours.ToString() + ")";
                        weather.Sunset = MainWifiController.Translator["weather_sunset"] + ": " + sunset.TimeOfDay.ToString() + " (UTC " + utcOffset.TotalHours.ToString() + ")";

                        // Weather refreshed
                        weather.IsWeatherOk = true;
                        Refreshed = true;
                    }
                    else
                    {
                        weather.Title = (string)dataObject["message"];
                    }

                }
                else
                {
                    weather.Title = "Weather response error";
                }
            }
            catch (Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);
                Mvx.Trace(ex.Message, "Weather response error");
            }

            // Return
            return weather;
        }

        /// <summary>
        /// Returns the reply parsed as a JSON object or array, or null when the request, the read
        /// or the parse fails. The HTTP status is not checked, so an error reply's body is parsed
        /// like any other. A bare JSON value fails the JContainer cast, lands in the catch and also
        /// gives null.
        /// </summary>
        public static async Task<JContainer> GetDataFromService(string queryString)
        {
            string mt = "GetDataFromService";
            JContainer dataObject = null;

            try
            {
                HttpClient handler = new HttpClient();
                HttpResponseMessage response = await handler.GetAsync(queryString);

                if (response != null)
                {
                    // Parse Data
                    string jsonString = response.Content.ReadAsStringAsync().Result;
                    dataObject = (JContainer)JsonConvert.DeserializeObject(jsonString);

                }
            }
            catch (Exception exception)
            {
                AppCenterController.SendInformationToAppCenterAsync(exception);
                DebugController.PrintToConsole(mc, mt, "CATCH", "exception.Message", exception.Message);
            }

            return dataObject;
        }

    }
}
