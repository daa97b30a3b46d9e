using FenleRel.Internal.Utils;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Marshalling;

namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// The layout must match the C struct tm field for field, because the Tm values come from
    /// native calls.
    /// </summary>
    [StructLayout( LayoutKind.Sequential )]
    internal struct Tm
    {
        /// seconds of minutes from 0 to 61
        public Int32 tm_sec;

        /// minutes of hour from 0 to 59
        public Int32 tm_min;

        /// hours of day from 0 to 23
        public Int32 tm_hour;

        /// day of month from 1 to 31
        public Int32 tm_mday;

        /// month of year from 0 to 11
        public Int32 tm_mon;

        /// year since 1900
        public Int32 tm_year;

        /// days since sunday
        public Int32 tm_wday;

        /// days since January 1
        public Int32 tm_yday;

        /// daylight saving time flag
        public Int32 tm_isdst;
    }

    internal static class Utils
    {
        internal static DateTime? ToDateTime(this Tm t)
        {
            // tm_year counts from 1900 and tm_mon from 0, so year 124 and month 0 become January
            // 2024. Out-of-range fields make the DateTime constructor throw.
            return new DateTime( t.tm_year + 1900, t.tm_mon + 1, t.tm_mday,
                                        t.tm_hour, t.tm_min, t.tm_sec );
        }

        /// <summary>
        /// Weekday, day of year and the daylight saving flag are left at zero.
        /// </summary>
        internal static Tm ToTm(DateTime dt)
        {
                var  res=new Tm();
                res.tm_year = dt.Year - 1900;
                res.tm_mon = dt.Month - 1;
                res.tm_mday = dt.Day;
                res.tm_hour = dt.Hour;
                res.tm_min = dt.Minute;
                res.tm_sec = dt.Second;
                return res;
        }

        /// <summary>
        /// Any unit not listed gives the text "Unknown unit" rather than throwing.
        /// </summary>
        internal static string ToPrintString( this TemperatureUnit value)
        {
            return value switch
            {
                TemperatureUnit.Celsius => "°C",
                TemperatureUnit.Fahrenheit => "°F",
                TemperatureUnit.Kelvin => "°K",
                _=>"Unknown unit"
            };
        }

    }
}
