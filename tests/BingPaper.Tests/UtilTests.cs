/*
 * Checks the embedded country list and the window-colour calculation.
 */
using BingPaper.Util;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Xunit;

namespace BingPaper.Tests
{
    public class UtilTests
    {
        [Fact]
        public void CountryList_IsEmbeddedWithTheDefaultMarket()
        {
            var countries = CountryListProvider.BingCountries.ToList();

            Assert.Contains( countries, x => x.Code == "en-US" && x.Name == "(en-US) United States" );
            // Codes are unique when their distinct count equals the list's count.
            Assert.Equal( countries.Count, countries.Select( x => x.Code ).Distinct().Count());
        }

        [Fact]
        public void WindowColor_IsTheCentresAverage_AndBlackForAnotherPixelFormat()
        {
            using ( var bitmap = new Bitmap( 200, 100, PixelFormat.Format24bppRgb ))
            using ( var g = Graphics.FromImage( bitmap ))
            {
                g.Clear( Color.White );
                g.FillRectangle( new SolidBrush( Color.FromArgb( 0, 100, 200 )), 75, 25, 25, 50 );
                g.FillRectangle( new SolidBrush( Color.FromArgb( 20, 60, 0 )), 100, 25, 25, 50 );

                // The white border falls outside the sampled centre, so the result is the mean of
                // two equal areas: (0+20)/2=10, (100+60)/2=80 and (200+0)/2=100.
                Assert.Equal( Color.FromArgb( 10, 80, 100 ).ToArgb(), WindowColorCalculator.Calculate( bitmap ).ToArgb());
            }

            using ( var bitmap = new Bitmap( 10, 10, PixelFormat.Format32bppArgb ))
            {
                // A 32bpp ARGB bitmap yields black, unlike the 24bpp RGB bitmap above.
                Assert.Equal( Color.Black.ToArgb(), WindowColorCalculator.Calculate( bitmap ).ToArgb());
            }
        }
    }
}
