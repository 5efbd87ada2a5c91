/*
 * Formats a DateTime's time of day as a 12-hour clock string with an am or pm suffix, using only
 * its Hour and Minute.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WeatherApp.Utility
{
    /// <summary>
    /// Contains the utilities
    /// </summary>
    public class Utilities
    {
        

        #region "Date Functions"

            /// <summary>
            /// conversion of 24 hour format to 12 hour.
            /// </summary>
        public static string ConvertTO12(DateTime p_DateTime)
        {
            //midnight to 11 am && 12pm noon to 11 pm.
            int l_IntHours = (((p_DateTime.Hour + 11) % 12) + 1);
            // The hour above maps 0 to 12 and 13 to 1, because (0+11)%12+1 is 12 and (13+11)%12+1
            // is 1; it is not padded.
            string l_strTime = l_IntHours.ToString() + ":";
            // Hours 0 to 11 get am and hours 12 to 23 get pm, so noon gives "12:00 pm".
            if (p_DateTime.Hour < 12)
            {
                // Minutes below 10 get a leading zero, so 7:05 gives "7:05 am" rather than "7:5
                // am".
                if (p_DateTime.Minute < 10)
                    l_strTime = l_strTime + "0" + p_DateTime.Minute + " am";
                else
                    l_strTime = l_strTime + p_DateTime.Minute + " am";
            }
            else
            {
                if (p_DateTime.Minute < 10)
                    l_strTime = l_strTime + "0" + p_DateTime.Minute + " pm";
                else
                    l_strTime = l_strTime + p_DateTime.Minute + " pm";

              
            }
            return l_strTime;
        }
        #endregion
    }
}
