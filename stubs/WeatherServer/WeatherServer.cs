// Stand-in for the OpenWeatherMap current-weather API (http://api.openweathermap.org/data/2.5/weather),
// the only request WeatherController makes. Minimal HTTP/1.1 over a TcpListener on loopback; answers from
// weather.json the place nearest to the lat/lon asked, description in the lang asked. Prints each request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace Stubs.Weather
{
    public sealed class WeatherServer : IDisposable
    {
        readonly TcpListener listener;
        readonly JsonObject data;
        readonly CancellationTokenSource stop = new CancellationTokenSource();

        /// <summary>Every request target ("/data/2.5/weather?lat=..") in arrival order.</summary>
        public List<string> Requests { get; } = new List<string>();
        public int Port { get; }
        /// <summary>Base address for POOL_WEATHER_URL, e.g. http://127.0.0.1:41234</summary>
        public string Url => "http://127.0.0.1:" + Port;

        /// <summary>Starts listening on 127.0.0.1:port (0 = a free port) with the places of dataFile
        /// (default: weather.json next to this assembly).</summary>
        public WeatherServer(int port = 0, string dataFile = null)
        {
            dataFile = dataFile ?? Path.Combine(AppContext.BaseDirectory, "weather.json");
            data = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            _ = AcceptLoop();
        }

        async Task AcceptLoop()
        {
            while (!stop.IsCancellationRequested)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(stop.Token); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(client));
            }
        }

        async Task Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string requestLine = await reader.ReadLineAsync();
                    // Headers are read and dropped, and any request body is left unread; each
                    // connection answers one request and is then closed.
                    while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { } // headers
                    string[] parts = (requestLine ?? "").Split(' ');
                    string target = parts.Length > 1 ? parts[1] : "/";
                    lock (Requests) Requests.Add(target);

                    (int status, string body, string note) = Answer(parts[0], target);
                    Console.WriteLine("[weather] " + requestLine + " -> " + status + " " + note);

                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    string head = "HTTP/1.1 " + status + " " + (status == 200 ? "OK" : status == 400 ? "Bad Request" : "Not Found") + "\r\n"
                        + "Content-Type: application/json; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    await stream.WriteAsync(headBytes, 0, headBytes.Length);
                    await stream.WriteAsync(bytes, 0, bytes.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine("[weather] request failed: " + e.Message);
                }
            }
        }

        (int, string, string) Answer(string method, string target)
        {
            int q = target.IndexOf('?');
            string path = q < 0 ? target : target.Substring(0, q);
            // Only a GET of this path is served, and appid and units are never checked or applied;
            // OpenWeatherMap answers 401 without a valid key and converts temperatures by units,
            // while this stub returns the data file's numbers unchanged.
            if (method != "GET" || path != "/data/2.5/weather")
                return (404, "{\"cod\":\"404\",\"message\":\"Internal error\"}", "unknown path");

            var query = new Dictionary<string, string>();
            foreach (string pair in (q < 0 ? "" : target.Substring(q + 1)).Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                query[Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1));
            }
            if (!query.TryGetValue("lat", out string latText) || !double.TryParse(latText, NumberStyles.Float, CultureInfo.InvariantCulture, out double lat) || lat < -90 || lat > 90)
                return (400, "{\"cod\":\"400\",\"message\":\"wrong latitude\"}", "wrong latitude");
            if (!query.TryGetValue("lon", out string lonText) || !double.TryParse(lonText, NumberStyles.Float, CultureInfo.InvariantCulture, out double lon) || lon < -180 || lon > 180)
                return (400, "{\"cod\":\"400\",\"message\":\"wrong longitude\"}", "wrong longitude");

            // Nearest place by great-circle distance.
            JsonObject best = null;
            double bestDistance = double.MaxValue;
            foreach (JsonNode place in data["places"].AsArray())
            {
                double d = Distance(lat, lon, (double)place["coord"]["lat"], (double)place["coord"]["lon"]);
                if (d < bestDistance) { bestDistance = d; best = place.AsObject(); }
            }
            JsonObject reply = best.DeepClone().AsObject();

            // Description in the language asked, when the data file has it.
            query.TryGetValue("lang", out string lang);
            string description = (string)reply["weather"][0]["description"];
            JsonNode translated = lang == null ? null : data["descriptions"]?[lang]?[description];
            if (translated != null)
                reply["weather"][0]["description"] = (string)translated;
            // Only dt and cod are set fresh, and every other value is the nearest place's fixed
            // entry in the data file, however far that place lies from the point asked.
            reply["dt"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            reply["cod"] = 200;
            return (200, reply.ToJsonString(new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }), (string)reply["name"] + " (" + Math.Round(bestDistance) + " km)");
        }

        static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            double r = Math.PI / 180;
            double a = Math.Pow(Math.Sin((lat2 - lat1) * r / 2), 2)
                     + Math.Cos(lat1 * r) * Math.Cos(lat2 * r) * Math.Pow(Math.Sin((lon2 - lon1) * r / 2), 2);
            return 6371 * 2 * Math.Asin(Math.Sqrt(a));
        }

        public void Dispose()
        {
            stop.Cancel();
            listener.Stop();
        }
    }
}
