/*
 * Drives MainForm and SettingForm through their real controls, found by name. The MainForm test
 * checks that log lines from any thread appear in order and that Run leaves the core stopped on an
 * invalid config. The SettingForm test reads the private error provider by reflection. It checks
 * that errors sit on their fields and that OK cannot close the form until the edits are valid.
 */
using BingPaper.Interfaces;
using BingPaper.UI;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BingPaper.Tests
{
    public class UiTests
    {
        /// <summary>
        /// The search covers nested controls such as the button panel. Single throws when the name
        /// matches no control or several.
        /// </summary>
        static T Find<T>( Form form, string name ) where T : Control
        {
            return (T) form.Controls.Find( name, true ).Single();
        }

        [Fact]
        public void MainForm_ShowsEveryLogLine_AndStaysStoppedOnAnInvalidConfig()
        {
            // Minute mode with Period "0" and style 9 yields two validation errors, one for Period
            // and one for the style.
            using ( var harness = new Harness( "{\"PeriodType\":0,\"Period\":\"0\",\"WallPaperStyle\":9}" ))
            using ( var form = new MainForm( harness.Model, harness.Core, harness.Logger ))
            {
                form.Show();
                var log = Find<ListBox>( form, "lstLog" );
                var run = Find<Button>( form, "butRun" );

                // The thread is joined before the click, so the warning is queued on the UI thread
                // ahead of both error lines.
                var thread = new Thread( () => harness.Logger.LogWarn( "from another thread" ));
                thread.Start();
                thread.Join();
                run.PerformClick();

                var watch = Stopwatch.StartNew();
                // Lines added through BeginInvoke only reach the list box when the message queue
                // is pumped, so DoEvents runs until three lines arrive or ten seconds pass.
                while ( log.Items.Count < 3 && watch.Elapsed.TotalSeconds < 10 )
                {
                    Application.DoEvents();
                }

                Assert.Equal( new[] { "[WARN] from another thread",
                    "[ERROR] Period must be a positive number for PERIOD_MINUTE", "[ERROR] Invalid wallpaper style" },
                    log.Items.Cast<string>());
                Assert.False( harness.Core.IsRunning );
                Assert.True( run.Enabled );
                Assert.False( Find<Button>( form, "butStop" ).Enabled );
            }
        }

        [Fact]
        public void SettingForm_ShowsErrorsOnTheirFieldsAndHoldsOk_UntilTheEditsAreValid()
        {
            var config = new Config { Period = "0", WallPaperStyle = 9 };

            using ( var form = new SettingForm( config ))
            {
                form.Show();
                var errors = (ErrorProvider) typeof( SettingForm ).GetField( "errProvider",
                    BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( form );
                var period = Find<TextBox>( form, "txtPriod" );
                var style = Find<ComboBox>( form, "lstWpStyle" );

                Assert.Equal( "Period must be a positive number for PERIOD_MINUTE", errors.GetError( period ));
                Assert.Equal( "Invalid wallpaper style", errors.GetError( style ));

                form.DialogResult = DialogResult.OK;
                form.Close();
                // Closing with OK while errors remain leaves the form shown.
                Assert.True( form.Visible );

                period.Text = "15";
                // Index 3 is read back as WallPaperStyle 3 below.
                style.SelectedIndex = 3;
                Find<CheckBox>( form, "chkRandomCountry" ).Checked = true;

                Assert.Equal( "", errors.GetError( period ) + errors.GetError( style ));
                Assert.Equal( new object[] { "15", 3, true },
                    new object[] { form.Config.Period, form.Config.WallPaperStyle, form.Config.RandomCountryCode } );
                form.DialogResult = DialogResult.OK;
                form.Close();
                Assert.False( form.Visible );
            }
        }
    }
}
