/*
 * Holds a display/selected text pair, and finds the user's location in two steps. It downloads the
 * page at the CheckIpUrl setting and takes the first IPv4-shaped text from it. It then blocks
 * until the geographic lookup for that address finishes, and returns the saved Location setting.
 */
using System.Net;
using System.Text.RegularExpressions;
using WeatherApp.WeatherCode.Classes;

namespace WeatherApp.Controls
{
    public class CustomInfo
    {
        string m_DisplayValue=string.Empty;
        string m_SelectedValue = string.Empty;

        public string DisplayValue
        {
            get { return m_DisplayValue; }
            set { m_DisplayValue = value; }
        }

        public string SelectedValue
        {
            get { return m_SelectedValue; }
            set { m_SelectedValue = value; }
        }


    }
    public class GetUserLocation
    {
        public static string GetIpAddress()
        {
            string mIp = new System.Net.WebClient().DownloadString(Properties.Settings.Default.CheckIpUrl);
            mIp = (new Regex(@"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}")).Matches(mIp)[0].ToString();
            return mIp;
        }
        
        public static string GetLocation()
        {
            string ip = GetIpAddress();
            
            ClsVisitorsGeographicalLocation Geo = new ClsVisitorsGeographicalLocation();
            // The lookup saves the city it finds as the Location setting, unless one is saved already.
            Geo.GetLocation(ip).Wait();
            return Properties.Settings.Default.Location;
        }
        
    }
}
