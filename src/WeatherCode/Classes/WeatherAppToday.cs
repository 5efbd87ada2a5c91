/*
 * Holds one location's current and daily weather readings in metric units, and works out
 * Fahrenheit temperatures and wind speed in miles each time they are read. Most values are plain
 * settable properties, and the derived ones recompute from their stored metric counterparts.
 * Assigning Date keeps the previous value, so LastUpdate can report the minutes between the two
 * most recent assignments.
 */
using System;
using WeatherApp.Yahoo;

namespace WeatherApp.WeatherCode.Classes
{
    public class WeatherAppToday
    {

        #region Temperatures

        // this have all related of temperature
        private Double _maxCentiTemp;
        private Double _minCentiTemp;

        public Double MaxCentiTemp
        {
            get { return _maxCentiTemp; }
            set { _maxCentiTemp = value; }
        }
        public Double MinCentiTemp
        {
            get { return _minCentiTemp; }
            set { _minCentiTemp = value; }
        }

        public Double MinForenTemp
        {
            // Converts Celsius to Fahrenheit in double arithmetic: 20 gives 68, and -40 gives -40.
            get { return MinCentiTemp * 9 / 5 + 32; }
        }

        public Double MaxForenTemp
        {
            get { return MaxCentiTemp * 9 / 5 + 32; }
        }

        // type of day
        private String m_TypeOfDay;
        public String TypeOfDay
        {
            get { return m_TypeOfDay; }
            set { m_TypeOfDay = value; }
        }
        #endregion
        #region Wind
        // this for wind only
        private Double _windSpeed;

        public Double WindSpeed
        {
            get { return _windSpeed; }
            set { _windSpeed = value; }
        }

        public Double WindSpeedMiles
        {
            // Multiplies by 0.62137, the miles-per-kilometre factor, and rounds to two decimals,
            // so a speed of 10 reads as 6.21.
            get { return Math.Round(WindSpeed * 0.62137, 2); }
        }
        #endregion
        #region Humidity

        // this for humidity
        private Double _minCentiHumadity;
        private Double _maxCentiHumadity;

        public Double MinCentiHumadity
        {
            get { return _minCentiHumadity; }
            set { _minCentiHumadity = value; }
        }

        public Double MaxCentiHumadity
        {
            get { return _maxCentiHumadity; }
            set { _maxCentiHumadity = value; }

        }

        public Double MinForenHumadity
        {
            // Humidity has no unit conversion, so both humidity getters return the stored value
            // unchanged.
            get { return MinCentiHumadity; }
        }

        public Double MaxForentHumadity
        {
            get { return MaxCentiHumadity; }
        }

        #endregion
        #region Time
        private DateTime? m_Date = null;
        /// <summary>
        /// Holds the Date value that the latest assignment replaced; only the Date setter writes
        /// it.
        /// </summary>
        private DateTime? m_LastDate = null;
        public DateTime? Date
        {
            get
            {
                return m_Date;
            }
            set
            {
                // The old value must be saved before it is overwritten, or LastUpdate would always
                // compare a date with itself.
                m_LastDate = m_Date;
                m_Date = value;
            }

        }

        public int LastUpdate
        {
            get
            {
                // Returns 0 unless the two most recent Date assignments were both non-null.
                if (m_LastDate == null || Date == null)
                { return 0; }
                else
                {
                    TimeSpan q = m_Date.Value - m_LastDate.Value;
                    // The cast truncates toward zero, so 90.75 minutes gives 90; an assignment
                    // earlier than the previous one gives a negative count.
                    return (int)q.TotalMinutes;
                }
            }
        }
        private DateTime m_SunRise;
        private DateTime m_SunSet;
        public DateTime SunRise
        {
            get { return m_SunRise; }
            set { m_SunRise = value; }
        }
        public DateTime SunSet
        {
            get { return m_SunSet; }
            set { m_SunSet = value; }
        }
        #endregion
        #region Current Weather
        private double _CurrentCenti;
        public double CurrentCenti
        {
            get { return _CurrentCenti; }
            set { _CurrentCenti = value; }
        }

        public double CurrentForen
        {
            get { return CurrentCenti * 9 / 5 + 32; }
        }

        public Weather.ConditionCodes ConditionCode
        {
            get { return _ConditionCode; }
            set { _ConditionCode = value; }
        }
        Weather.ConditionCodes _ConditionCode;
        string _YahooImage;
        public string YahooImage
        {
            get { return _YahooImage; }
            set { _YahooImage = value; }
        }
        string mLocalImage;
        public string LocalImage
        {
            get { return mLocalImage; }
            set { mLocalImage = value; }
        }
        /// <summary>
        /// new DateTime() is DateTime.MinValue, so this reads as the earliest possible date until
        /// it is set.
        /// </summary>
        private DateTime mLastBuilDate = new DateTime();
        public DateTime LastBuilDate
        {
            get { return mLastBuilDate; }
            set { mLastBuilDate = value; }
        }

        #endregion

        public double ChillinForen
        {
            // Applies the same Celsius-to-Fahrenheit formula to the chill value.
            get { return Chill * 9 / 5 + 32; }
        }
        private double mChill;

        public double Chill
        {
            get { return mChill; }
            set { mChill = value; }
        }
    }
}
