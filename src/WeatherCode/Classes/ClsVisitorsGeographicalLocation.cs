using System;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using System.Windows.Controls;
using WeatherApp.Definitions;
using System.Windows.Threading;
namespace WeatherApp.WeatherCode.Classes
{
    /// <summary>
    /// Finds the visitor's city from an IP lookup and stores it as the default Location setting,
    /// but only while that setting is still blank.
    /// </summary>
    public class ClsVisitorsGeographicalLocation
    {
        
        /// <summary>
        /// The request runs asynchronously and the result is handled in the completion handler.
        /// This method returns before any setting changes; the task it returns ends once the
        /// completion handler has run.
        /// </summary>
        public Task GetLocation(string strIPAddress)
        {
            // The IP address is appended to the path as given. The response is expected to be XML.
            string strURL = Properties.Settings.Default.GeoIpUrl + strIPAddress;


            WebClient downloader = new WebClient();
            downloader.DownloadStringCompleted += new DownloadStringCompletedEventHandler(downloader_DownloadStringCompleted);
            TaskCompletionSource<bool> handled = new TaskCompletionSource<bool>();
            downloader.DownloadStringCompleted += (sender, e) => handled.SetResult(true);
            downloader.DownloadStringAsync(new Uri(strURL, UriKind.Absolute));
            return handled.Task;
        }
        void downloader_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                // A failed download or an empty result leaves the Location setting untouched.
                if (e.Result == null || e.Error != null)
                {

                }
                else 
                {


                    // Parsing first means a malformed response throws and skips the update. The
                    // parsed document itself is not used after this.
                    XDocument xmlDoc = XDocument.Parse(e.Result);
                    // A location the user has already set is never overwritten.
                    if (e.Result != null && string.IsNullOrWhiteSpace(Properties.Settings.Default.Location))
                    {
                        #region "Parse to Get the City"
                        int intStart = -1, intEnd = -1;


                        // This is the first City element in the raw text.
                        intStart = e.Result.IndexOf("<City>");
                        if (intStart > -1)
                        {
                            intEnd = e.Result.IndexOf("</City>", intStart -1);

                            if (intEnd > -1)
                            {
                                // The +6 skips the six characters of "<City>". For example, with
                                // "<City>" at 10 and "</City>" at 22, this reads 6 characters from 16.
                                string strCityFromXML = e.Result.Substring(intStart + 6, intEnd - intStart - 6);
                                if (!string.IsNullOrWhiteSpace(strCityFromXML))
                                {
                                    // The city is stored in upper case. A blank or whitespace-only
                                    // value is ignored.
                                    Properties.Settings.Default.Location = strCityFromXML.ToUpper();
                                }
                                
                            }
                        }
                        #endregion
                    }

                }
                
            }
            catch (Exception)
            {

            }
            finally
            {
               
            }
        }
        
    }
}
