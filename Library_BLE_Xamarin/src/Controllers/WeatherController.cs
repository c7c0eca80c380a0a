/*
 * Fetches the current weather for a latitude and longitude from OpenWeatherMap in the configured
 * language and maps the JSON into a Weather. Labels are translated, temperature and wind are
 * converted, and sunrise and sunset are shown in local time. On success it sets Refreshed, which
 * LocationController reads to stop asking again. If the fetch fails, GetDataFromService shows a
 * toast and returns null, and GetWeather then returns a Weather with IsWeatherOk false and an
 * error Title.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using Library_BLE_Xamarin.Models;

using MvvmCross.Platform;

namespace Library_BLE_Xamarin.Controllers
{
	public static class WeatherController
	{
		/// <summary>
		/// Once set to true, nothing here resets it.
		/// </summary>
		public static bool Refreshed;

		public static async Task<Weather> GetWeather (string lat, string lon) {
			Weather weather = new Weather();
            // Set to true only after every field has been parsed. An exception partway through
            // leaves the fields already filled with the flag still false.
            weather.IsWeatherOk = false;

            string APIKey = "YOUR_OPENWEATHERMAP_API_KEY";
            var data = await GetDataFromService("http://api.openweathermap.org/data/2.5/weather?lat=" + lat + "&lon=" + lon + "&lang=" + ConfigurationController.lang + "&appid=" + APIKey).ConfigureAwait(false);

            try {
                if (data != null)
                {
                    // A response without "weather" is read as an error whose "message" becomes the
                    // title.
                    if (data["weather"] != null)
                    {
                        weather.Title = (string)data["name"];
                        weather.Humidity = (string)data["main"]["humidity"] + " %";
                        weather.Visibility = MainController.Translator[(string)data["weather"][0]["main"]] + " (" + (string)data["weather"][0]["description"] + ")";
                        weather.Icon = "ic_" + (string)data["weather"][0]["icon"];

                        // The speed is treated as miles per hour and converted to km/h. Example:
                        // 10 gives "16.1 KmH / 10 MpH".
                        double windSpeed = (double)data["wind"]["speed"];
                        double windMiperh = Math.Round(windSpeed, 1);
                        double windKmperh = Math.Round(windSpeed * 1.609344, 1);
                        weather.WindMpH = windMiperh.ToString() ?? "";
                        weather.WindKmH = windKmperh.ToString() ?? "";			
                        weather.Wind = windKmperh.ToString() + " KmH / " + windMiperh.ToString() + " MpH";


                        // No units are requested, so the temperature is read as kelvin. Example:
                        // 293.15 gives 20°C, and 1.8 * 293.15 - 459.67 gives 68°F.
                        double kelvin = (double)data["main"]["temp"];
                        double fahrenheit = Math.Round((1.8 * kelvin) - 459.67, 1);
                        double celsius = Math.Round(kelvin - 273.15, 1);
                        weather.TemperatureCelsius = celsius.ToString() + "°C";
                        weather.TemperatureFahrenheit = fahrenheit.ToString() + "°F";					

                        weather.Temperature = celsius.ToString() + "°C / " + fahrenheit.ToString() + "°F";
                    

                        // Epoch seconds are added to 1970-01-01, marked as UTC and turned into
                        // local time. The offset is taken for the current moment, so +2 hours
                        // prints "UTC 2" and +5:30 prints "UTC 5.5".
                        DateTime unitime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                        DateTime unisunrise = unitime.AddSeconds((double)data["sys"]["sunrise"]);
                        DateTime unisunset = unitime.AddSeconds((double)data["sys"]["sunset"]);
                        TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);

                        DateTime sunrise = DateTime.SpecifyKind(unisunrise, DateTimeKind.Utc).ToLocalTime();
                        DateTime sunset = DateTime.SpecifyKind(unisunset, DateTimeKind.Utc).ToLocalTime();
                        // TimeOfDay prints as hh:mm:ss, for example "06:42:10".
                        weather.Sunrise = MainController.Translator["weather_sunrise"] + ": " + sunrise.TimeOfDay.ToString() + " (UTC " + offset.TotalHours.ToString() + ")";
                        weather.Sunset = MainController.Translator["weather_sunset"] + ": " + sunset.TimeOfDay.ToString() + " (UTC " + offset.TotalHours.ToString() + ")";

                        weather.IsWeatherOk = true;
                        Refreshed = true;
                    }
                    else {
                        weather.Title = (string)data["message"];
                    }
                }
                else {
                    weather.Title = "Weather response error";
                }

			} catch (Exception e) {
				// Missing fields or bad casts are only traced, and the partly filled weather is
				// still returned.
				Mvx.Trace(e.Message, "Weather response error");
			}
            return weather;
		}

        public static async Task<JContainer> GetDataFromService(string queryString)
        {
            JContainer data = null;
            try
            {
                HttpClient client = new HttpClient();
                HttpResponseMessage response = await client.GetAsync(queryString);

                if (response != null)
                {                	
					// The status code is not checked, so an error body is parsed as well, which is
					// why GetWeather looks for "message". Reading blocks on Result.
					String responseString = response.Content.ReadAsStringAsync().Result;
                	// A JSON object parses as a JObject, which is a JContainer. A scalar or text
                	// that is not JSON throws, ends up in the catch, and leaves data null.
                	data = (JContainer)JsonConvert.DeserializeObject(responseString);
                }
            }
            catch (Exception e)
            {
                MainController.UserDialogs.Toast("Get data from weather service error: " + e.Message);
            }
            return data;
        }
	}
}
