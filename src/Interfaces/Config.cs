/*
 * Holds the user settings that are loaded from and saved to JSON, and checks them before AppCore
 * starts. PeriodType selects how Period is read: as a minute count for PERIOD_MINUTE or as an
 * HH:MM time of day for PERIOD_TIME. Validate lazily yields one field/message pair per problem,
 * and AppCore refuses to start if it yields any.
 */
using BingPaper.Util;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text.RegularExpressions;

namespace BingPaper.Interfaces
{
    class Config
    {
        /// <summary>
        /// PeriodType values; Validate accepts only these two.
        /// </summary>
        internal const int PERIOD_MINUTE = 0;

        internal const int PERIOD_TIME = 1;

        /// <summary>
        /// WallPaperStyle values 0 to 4; SetWallpaperStyleCommand uses the chosen value as a key
        /// into WallPaperStyleListProvider.StyleSettingValues.
        /// </summary>
        internal const int WP_STYLE_CENTER = 0;
        internal const int WP_STYLE_STRETCH = 1;
        internal const int WP_STYLE_FIT = 2;
        internal const int WP_STYLE_FILL = 3;
        internal const int WP_TILE = 4;

        string _countryCode;

        public int PeriodType { get; set; }
        public string Period { get; set; }
        public bool PreventBlackWallpaper { get; set; }
        public string CountryCode
        {
            get
            {
                // A null or blank code becomes en-US and is stored, so later reads also return
                // en-US.
                if ( string.IsNullOrWhiteSpace( _countryCode ))
                {
                    _countryCode = "en-US";
                }

                return _countryCode;
            }
            set
            {
                _countryCode = value;
            }
        }
        public bool RandomCountryCode { get; set; }
        public int WallPaperStyle { get; set; }
        public bool AutoWindowColor { get; set; }

        /// <summary>
        /// Defaults to hourly updates with black-wallpaper protection on; every other setting keeps
        /// its zero value, which means center style, a fixed country and no window color.
        /// </summary>
        public static Config CreateDefaultConfig()
        {
            return new Config
            {
                PeriodType = Config.PERIOD_MINUTE,
                Period = "60",
                PreventBlackWallpaper = true
            };
        }

        public IEnumerable<KeyValuePair<String, String>> Validate()
        {
            // An out-of-range type yields its own error and then falls to the default case, so
            // Period is not checked for it.
            if ( PeriodType < PERIOD_MINUTE || PeriodType > PERIOD_TIME )
            {
                yield return new KeyValuePair<String, String>( "PeriodType", "Invalid Period Type" );
            }

            string validateResult;

            switch ( PeriodType )
            {
                case PERIOD_MINUTE:
                    if (( validateResult = ValidateMinute() ) != null )
                    {
                        yield return new KeyValuePair<String, String>( "Period", validateResult );
                    }

                break;
                case PERIOD_TIME:
                    if (( validateResult = ValidateTime() ) != null )
                    {
                        yield return new KeyValuePair<String, String>( "Period", validateResult );
                    }
                break;
                default:
                break;
            }

            // The style is checked whatever the period type.
            if ( ( validateResult = ValidateWallPaperStyle() ) != null )
            {
                yield return new KeyValuePair<String, String>( "WallpaperStyle", validateResult );
            }
        }

        string ValidateMinute()
        {
            int result;
            // Example: "60" passes, while "0", "-5" and "1.5" fail.
            if ( !int.TryParse( Period, out result ) || result <= 0 )
            {
                return "Period must be a positive number for PERIOD_MINUTE";
            }

            return null;
        }

        string ValidateTime()
        {
            // Exactly two digits on each side: "07:30" passes, "7:30" fails the pattern and
            // "24:00" fails the range check.
            var match = Regex.Match( Period, @"^(?<hour>\d{2}):(?<minute>\d{2})$");

            if ( match.Success )
            {
                var hour = int.Parse( match.Groups["hour"].Value );
                var minute = int.Parse( match.Groups["minute"].Value );

                if ( hour < 0 || hour > 23 || minute < 0 || minute > 59 )
                {
                    return "Period must be MM:SS form for PEIROD_TIME";
                }
                return null;
            }

            return "Period must be MM:SS form for PEIROD_TIME";
        }

        string ValidateWallPaperStyle()
        {
            if ( WallPaperStyle < WP_STYLE_CENTER || WallPaperStyle > WP_TILE )
            {
                return "Invalid wallpaper style";
            }

            return null;
        }
    }
}
