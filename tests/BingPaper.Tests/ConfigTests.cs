/*
 * Tests the JSON config storage through a harness-built core, and tests Config.Validate. The
 * storage test covers an empty file, a broken file and a round trip of every field. The validation
 * theory checks which field names Validate reports for each kind of bad input.
 */
using BingPaper.Interfaces;
using System.Linq;
using Xunit;

namespace BingPaper.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void ConfigStorage_LoadsWhatItSaved_AndDefaultsForAnEmptyOrBrokenFile()
        {
            // The temporary config file is empty, so LoadConfig logs one "[WARN] empty config"
            // line and returns the defaults, whose Period is "60".
            using ( var harness = new Harness( "" ))
            {
                var storage = harness.Core.ConfigStorage;

                Assert.Equal( "60", storage.LoadConfig().Period );
                Assert.Equal( 1, harness.Count( "[WARN] empty config" ));

                storage.SaveConfig( new Config { PeriodType = Config.PERIOD_TIME, Period = "07:30", PreventBlackWallpaper = false,
                    CountryCode = "ja-JP", RandomCountryCode = true, WallPaperStyle = Config.WP_TILE, AutoWindowColor = true } );
                var loaded = storage.LoadConfig();
                // Every field is compared in a single assertion, so a mismatch shows which
                // position differs. The saved PERIOD_TIME and WP_TILE come back as 1 and 4.
                Assert.Equal( new object[] { 1, "07:30", false, "ja-JP", true, 4, true },
                    new object[] { loaded.PeriodType, loaded.Period, loaded.PreventBlackWallpaper, loaded.CountryCode,
                        loaded.RandomCountryCode, loaded.WallPaperStyle, loaded.AutoWindowColor } );

                // Truncated JSON makes the load fail. Storage then logs an error and falls back to
                // the same defaults as for an empty file.
                System.IO.File.WriteAllText( harness.Provider.ConfigPath, "{\"Period\":" );
                Assert.Equal( "60", storage.LoadConfig().Period );
                Assert.Equal( 1, harness.Count( "[ERROR] load config failed" ));
            }
        }

        /// <summary>
        /// keys lists the erroneous fields in Validate's order, comma-joined, and is empty when the
        /// config is valid. "7:30" fails for lacking a two-digit hour, and "24:00" fails for being
        /// out of range. An unknown PeriodType reports only PeriodType, not Period. Style 4 passes
        /// and 5 fails.
        /// </summary>
        [Theory]
        [InlineData( Config.PERIOD_MINUTE, "15", 0, "" )]
        [InlineData( Config.PERIOD_MINUTE, "0", 0, "Period" )]
        [InlineData( Config.PERIOD_MINUTE, "abc", 0, "Period" )]
        [InlineData( Config.PERIOD_TIME, "07:30", 4, "" )]
        [InlineData( Config.PERIOD_TIME, "7:30", 0, "Period" )]
        [InlineData( Config.PERIOD_TIME, "24:00", 0, "Period" )]
        [InlineData( 2, "abc", 0, "PeriodType" )]
        [InlineData( Config.PERIOD_MINUTE, "15", 5, "WallpaperStyle" )]
        public void Validate_NamesTheFieldOfEachError( int periodType, string period, int style, string keys )
        {
            var config = new Config { PeriodType = periodType, Period = period, WallPaperStyle = style };

            Assert.Equal( keys, string.Join( ",", config.Validate().Select( x => x.Key )));
        }
    }
}
