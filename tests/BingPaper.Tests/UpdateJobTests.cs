/*
 * Runs the update job end to end through AppCore against the stub image server, the real desktop
 * wallpaper and the user's registry. The tests cover scheduling in minute and time modes,
 * stopping, skipping an unchanged image and falling back from HD. They also cover reapplying the
 * saved wallpaper and choosing a random market. Each test ends its runs by disposing the harness,
 * which stops the core.
 */
using BingPaper.PInvoke;
using BingPaper.Util;
using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace BingPaper.Tests
{
    /// <summary>
    /// The update job through AppCore, on the image server's and the desktop's stand-ins.
    /// </summary>
    public class UpdateJobTests
    {
        /// <summary>
        /// Braces are doubled because this is a string.Format template. Its two placeholders take
        /// the PreventBlackWallpaper and RandomCountryCode flags. Period "2" in minute mode
        /// schedules the next run after 120 seconds.
        /// </summary>
        const string MINUTE_CONFIG = "{{\"PeriodType\":0,\"Period\":\"2\",\"WallPaperStyle\":3,\"AutoWindowColor\":true,\"PreventBlackWallpaper\":{0},\"RandomCountryCode\":{1}}}";

        static string Config( bool preventBlack = true, bool randomCountry = false )
        {
            return string.Format( MINUTE_CONFIG, preventBlack ? "true" : "false", randomCountry ? "true" : "false" );
        }

        /// <summary>
        /// The buffer holds 256 characters, and the same count goes in uiParam so Windows knows the
        /// buffer's length.
        /// </summary>
        static string DesktopWallpaper()
        {
            var sb = new StringBuilder( 256 );
            Assert.True( SPIWrapper.SystemParametersInfo( SPI.SPI_GETDESKWALLPAPER, 256, sb, SPIF.None ));
            return sb.ToString();
        }

        /// <summary>
        /// An empty path clears the wallpaper. The result is not checked.
        /// </summary>
        static void ClearDesktopWallpaper()
        {
            SPIWrapper.SystemParametersInfo( SPI.SPI_SETDESKWALLPAPER, 0, "", SPIF.None );
        }

        /// <summary>
        /// The served images are one solid colour, so any pixel tells the colour. Disposing the
        /// bitmap releases the saved file.
        /// </summary>
        static Color SavedColor( Harness harness )
        {
            using ( var bitmap = new Bitmap( harness.Core.SavedImagePath ))
            {
                return bitmap.GetPixel( 5, 5 );
            }
        }

        [Fact]
        public void Run_SavesAndAppliesTheServedImage_AndStopEndsTheRuns()
        {
            using ( var server = new StubServer())
            using ( var harness = new Harness( Config()))
            {
                server.AddImage( "sky.png", Color.FromArgb( 10, 120, 200 ));
                harness.Core.Run();
                harness.WaitForRun();

                Assert.Equal( Color.FromArgb( 10, 120, 200 ).ToArgb(), SavedColor( harness ).ToArgb());
                using ( var key = Registry.CurrentUser.OpenSubKey( @"Control Panel\Desktop" ))
                {
                    // Config style 3 is expected to be written as WallpaperStyle "10" with
                    // TileWallpaper "0".
                    Assert.Equal( "10", key.GetValue( "WallpaperStyle" ));
                    Assert.Equal( "0", key.GetValue( "TileWallpaper" ));
                }
                Assert.Equal( harness.Core.SavedImagePath, DesktopWallpaper());
                Assert.Equal( 1, harness.Count( "Download Bing image after 120 seconds" ));
                // AutoWindowColor is on in this config, and the test expects one warning that
                // window colour is unsupported.
                Assert.Equal( 1, harness.Count( "[WARN] Current system not support window color." ));

                // After Stop, clearing the desktop and notifying must neither reapply the image
                // nor fetch again. Only the first run's archive request is recorded.
                harness.Core.Stop();
                ClearDesktopWallpaper();
                harness.Core.NotifyWallpaperChanged();

                Assert.False( harness.Core.IsRunning );
                Assert.Equal( "", DesktopWallpaper());
                Assert.Single( server.Requested( "/HPImageArchive" ));
            }
        }

        [Fact]
        public void Stop_DuringADownload_EndsTheRuns()
        {
            using ( var server = new StubServer())
            using ( var harness = new Harness( Config()))
            {
                server.AddImage( "sky.png", Color.Red );
                // The handler runs on the core's thread in the middle of the run. The run still
                // saves the image, but no next run is scheduled.
                harness.Model.LogAdded += msg => { if ( msg.Contains( "Get Bing image name" )) harness.Core.Stop(); };
                harness.Core.Run();

                // No scheduling line appears after Stop, so the wait keys on the image-name line
                // instead.
                harness.WaitForRun( text: "Get Bing image name" );

                Assert.Equal( 1, harness.Count( "Image saved at" ));
                Assert.Equal( 0, harness.Count( "Download Bing image after" ));
                Assert.False( harness.Core.IsRunning );
            }
        }

        [Fact]
        public void Run_InTimeMode_SchedulesATimeAlreadyPassedForTomorrow()
        {
            // A time one minute in the past is due tomorrow, about 86400 - 60 = 86340 seconds
            // away. The range allows for clock drift and minute rounding.
            var passed = DateTime.Now.AddMinutes( -1 ).ToString( "HH:mm" );

            using ( var server = new StubServer())
            using ( var harness = new Harness( "{\"PeriodType\":1,\"Period\":\"" + passed + "\"}" ))
            {
                harness.Core.Run();
                harness.WaitForRun();

                // The sixth space-separated word of the last logged line is read as the delay in
                // seconds.
                var seconds = long.Parse( harness.Logs.Last().Split( ' ' )[5] );
                Assert.InRange( seconds, 86000, 86400 );
            }
        }

        [Fact]
        public void Run_DoesNotDownloadAnImageThatIsStillServed()
        {
            using ( var server = new StubServer())
            using ( var harness = new Harness( Config()))
            {
                server.AddImage( "sky.png", Color.Red );
                harness.Core.Run();
                harness.WaitForRun();
                harness.Core.Stop();
                harness.Core.Run();
                // The second run finds the same image still served and logs that it was not
                // updated. Only one /hpwp/ download is requested in all.
                harness.WaitForRun( 2 );

                Assert.Equal( 1, harness.Count( "Bing image not updated." ));
                Assert.Single( server.Requested( "/hpwp/" ));
            }
        }

        [Fact]
        public void Run_DownloadsTheLowQualityImage_WhenTheHdImageIsRefused()
        {
            // With --no-hd the stub refuses the HD image, so the core logs the failure and
            // downloads once from /img/.
            using ( var server = new StubServer( noHd: true ))
            using ( var harness = new Harness( Config()))
            {
                server.AddImage( "sky.png", Color.Green );
                harness.Core.Run();
                harness.WaitForRun();

                Assert.Equal( 1, harness.Count( "Download HD Image failed" ));
                Assert.Single( server.Requested( "/img/" ));
                Assert.Equal( Color.Green.ToArgb(), SavedColor( harness ).ToArgb());
            }
        }

        [Fact]
        public void NotifyWallpaperChanged_FetchesAtOnceWhenNothingIsSaved_ThenReappliesTheSavedImage()
        {
            using ( var server = new StubServer())
            using ( var harness = new Harness( Config()))
            {
                // With no saved image and nothing served yet, the first run leaves no file.
                File.Delete( harness.Core.SavedImagePath );
                harness.Core.Run();
                harness.WaitForRun();
                Assert.False( File.Exists( harness.Core.SavedImagePath ));

                server.AddImage( "sky.png", Color.Blue );
                ClearDesktopWallpaper();
                // With nothing saved, the notification starts a fetch at once, which the second
                // WaitForRun awaits.
                harness.Core.NotifyWallpaperChanged();
                harness.WaitForRun( 2 );
                Assert.Equal( Color.Blue.ToArgb(), SavedColor( harness ).ToArgb());

                ClearDesktopWallpaper();
                // With an image saved, the notification reapplies it before returning and fetches
                // nothing new. That keeps the archive count at two.
                harness.Core.NotifyWallpaperChanged();
                Assert.Equal( harness.Core.SavedImagePath, DesktopWallpaper());
                Assert.Equal( 2, server.Requested( "/HPImageArchive" ).Length );
            }
        }

        [Fact]
        public void NotifyWallpaperChanged_LeavesTheDesktop_WithoutPreventBlackWallpaper()
        {
            using ( var server = new StubServer())
            using ( var harness = new Harness( Config( preventBlack: false )))
            {
                server.AddImage( "sky.png", Color.Blue );
                harness.Core.Run();
                harness.WaitForRun();
                ClearDesktopWallpaper();
                harness.Core.NotifyWallpaperChanged();

                // With PreventBlackWallpaper off, the cleared desktop stays empty.
                Assert.Equal( "", DesktopWallpaper());
            }
        }

        [Fact]
        public void Run_AsksForAMarketOfTheCountryList_WithRandomCountry()
        {
            using ( var server = new StubServer())
            using ( var harness = new Harness( Config( randomCountry: true )))
            {
                server.AddImage( "sky.png", Color.Blue );
                harness.Core.Run();
                harness.WaitForRun();

                // The market is the text after the last '=' in the single archive request.
                var market = server.Requested( "/HPImageArchive" ).Single().Split( '=' ).Last();
                Assert.Contains( market, CountryListProvider.BingCountries.Select( x => x.Code ));
            }
        }
    }
}
