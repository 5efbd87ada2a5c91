// Stand-in for the internet services that the weather window calls, which are gone or out of reach:
// the Yahoo-style weather RSS, the place search, the checkip page and the geo-IP lookup. It serves
// them with HttpListener on one URL prefix (the first argument, http://127.0.0.1:8080/ when none),
// from the places and addresses of an XML data file (places.xml beside the program).
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace WeatherServices
{
    /// <summary>
    /// Unlike a live service, every answer here comes from the data file. A place's conditions stay
    /// as written. Only the build time, the condition date and the forecast dates follow the clock,
    /// and the first forecast day is dated the day of the request.
    /// </summary>
    public static class Program
    {
        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
            WeatherServer server = new WeatherServer(prefix, AppDomain.CurrentDomain.BaseDirectory + "places.xml");
            server.Start();
            Console.WriteLine("Serving the weather services on " + prefix + " (Ctrl+C stops).");
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// Answers GET prefix + forecastrss?p=place, places?q=start, checkip and xml/address.
    /// </summary>
    public class WeatherServer : IDisposable
    {
        static readonly XNamespace yweather = "http://xml.weather.yahoo.com/ns/rss/1.0";
        static readonly XNamespace geo = "http://www.w3.org/2003/01/geo/wgs84_pos#";
        const string DateFormat = "ddd, d MMM yyyy h:mm tt";

        readonly HttpListener listener = new HttpListener();
        readonly XElement data;

        public WeatherServer(string prefix, string dataFile)
        {
            data = XDocument.Load(dataFile).Root;
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        public void Dispose()
        {
            listener.Close();
        }

        void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
            }
            catch (Exception)
            {
                return; // the listener was closed
            }
            listener.BeginGetContext(OnRequest, null);

            string path = context.Request.Url.AbsolutePath;
            NameValueCollection query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            string contentType = "text/xml";
            XElement answer = null;
            string body = null;
            if (path.EndsWith("/forecastrss"))
            {
                answer = Rss(query["p"] ?? "", context.Request.Url.GetLeftPart(UriPartial.Authority));
            }
            else if (path.EndsWith("/places"))
            {
                string start = query["q"] ?? "";
                answer = new XElement("places", data.Elements("place")
                    .Where(p => ((string)p.Attribute("city")).StartsWith(start, StringComparison.OrdinalIgnoreCase))
                    .Select(p => new XElement("place", FullName(p))));
            }
            else if (path.EndsWith("/checkip"))
            {
                contentType = "text/html";
                body = "<html><head><title>Current IP Check</title></head><body>Current IP Address: "
                    + context.Request.RemoteEndPoint.Address + "</body></html>";
            }
            else if (path.Contains("/xml/"))
            {
                string address = path.Substring(path.LastIndexOf('/') + 1);
                XElement known = data.Elements("address").FirstOrDefault(a => (string)a.Attribute("ip") == address);
                answer = new XElement("Response", new XElement("IP", address),
                    new XElement("City", known == null ? "" : (string)known.Attribute("city")));
            }

            if (answer != null)
            {
                body = answer.ToString();
            }
            if (body == null)
            {
                context.Response.StatusCode = 404;
                body = "Not found";
                contentType = "text/plain";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static string FullName(XElement place)
        {
            return place.Attribute("city").Value + ", " + place.Attribute("region").Value + ", " + place.Attribute("country").Value;
        }

        /// <summary>
        /// The weather RSS of the place named by its city or its full name, without case. A place
        /// not in the data gets a channel whose item has no condition.
        /// </summary>
        XElement Rss(string name, string host)
        {
            XElement place = data.Elements("place").FirstOrDefault(p =>
                string.Equals((string)p.Attribute("city"), name, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(FullName(p), name, StringComparison.OrdinalIgnoreCase));
            DateTime now = DateTime.Now;
            XElement channel = new XElement("channel", new XElement("title", "Weather - " + name),
                new XElement("lastBuildDate", now.ToString(DateFormat, CultureInfo.InvariantCulture)));
            XElement item = new XElement("item");
            if (place == null)
            {
                item.Add(new XElement("title", "City not found"));
            }
            else
            {
                XElement condition = place.Element("condition");
                channel.Add(new XElement(yweather + "location", Copy(place, "city", "region", "country")),
                    new XElement(yweather + "units", new XAttribute("temperature", "C"), new XAttribute("distance", "km"),
                        new XAttribute("pressure", "mb"), new XAttribute("speed", "km/h")),
                    new XElement(yweather + "wind", Copy(condition, "chill", "direction", "speed")),
                    new XElement(yweather + "atmosphere", Copy(condition, "humidity", "visibility", "pressure", "rising")),
                    new XElement(yweather + "astronomy", Copy(condition, "sunrise", "sunset")));
                item.Add(new XElement("title", "Conditions for " + FullName(place)),
                    new XElement(geo + "lat", place.Attribute("lat").Value),
                    new XElement(geo + "long", place.Attribute("long").Value),
                    new XElement(yweather + "condition", Copy(condition, "text", "code", "temp"),
                        new XAttribute("date", now.ToString(DateFormat, CultureInfo.InvariantCulture))),
                    new XElement("description", new XCData("<img src=\"" + host + "/img/" + condition.Attribute("code").Value + ".gif\"/><br />"
                        + condition.Attribute("text").Value + ", " + condition.Attribute("temp").Value + " C")));
                // The forecast days count from the day of the request.
                DateTime date = now.Date;
                foreach (XElement day in place.Elements("day"))
                {
                    item.Add(new XElement(yweather + "forecast", new XAttribute("day", date.ToString("ddd", CultureInfo.InvariantCulture)),
                        new XAttribute("date", date.ToString("d MMM yyyy", CultureInfo.InvariantCulture)), Copy(day, "low", "high", "text", "code")));
                    date = date.AddDays(1);
                }
            }
            channel.Add(item);
            return new XElement("rss", new XAttribute("version", "2.0"), new XAttribute(XNamespace.Xmlns + "yweather", yweather),
                new XAttribute(XNamespace.Xmlns + "geo", geo), channel);
        }

        static XAttribute[] Copy(XElement from, params string[] names)
        {
            return names.Select(n => new XAttribute(n, from.Attribute(n).Value)).ToArray();
        }
    }
}
