/*
 * Runs the periodic wallpaper update. Run loads and validates the config, then fires a one-shot
 * timer at once. Each timer callback runs the download-and-set command chain and re-arms the timer
 * for the next period. Stop and the callback share _lock, so a stopped core is not re-armed.
 * CommandContext gives commands the logger, save path and config, and writes a newly downloaded
 * image name back into _preImageName so the next run can tell whether the image changed.
 * NotifyWallpaperChanged re-applies the saved image, or schedules an immediate download, when the
 * desktop has no wallpaper.
 */
using BingPaper.Impl.Command;
using BingPaper.Interfaces;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using BingPaper.PInvoke;
using System.IO;

namespace BingPaper.Impl
{
    class AppCore : IAppCore, INotifyPropertyChanged
    {
        /// <summary>
        /// Takes a snapshot of the core's logger, save path, config and last image name when it is
        /// built; every command run gets a new one.
        /// </summary>
        private class CommandContext : ICommandContext
        {
            AppCore _core;

            string _currentImageName;

            public CommandContext(AppCore core)
            {
                _core = core;
                _currentImageName = core._preImageName;
                Logger = core.Logger;
                ImageSavePath = core.SavedImagePath;
                Config = core._config;
            }

            public ILogger Logger { get; set; }

            public string ImageSavePath { get; set; }

            public Config Config { get; set; }

            public string CurrentImageName
            {
                get
                {
                    return _currentImageName;
                }
                set
                {
                    // A blank name, which the downloader returns when the image is unchanged,
                    // leaves _preImageName as it was, so the next comparison still uses the last
                    // downloaded name.
                    if ( !string.IsNullOrWhiteSpace( value ))
                    {
                        _core._preImageName = value;
                    }

                    _currentImageName = value;
                }
            }
        }

        private bool _isIdle = true;

        private ILogger _logger;

        private IConfigStorage _storage;

        private bool _isRunning;

        private Config _config;

        /// <summary>
        /// One-shot timer: every Change call passes an infinite period, so it fires again only
        /// after an explicit re-arm.
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// Name of the last downloaded Bing image; it is null until the first download, so the
        /// first run never matches it and always downloads.
        /// </summary>
        private string _preImageName;

        private readonly object _lock = new object();

        private const string RUN_ERROR = "Cannot change properties when running";

        private const long SECOND = 1000;

        public AppCore()
        {
            // Created disarmed; Run is what starts it.
            _timer = new Timer( TimerCallback, null, Timeout.Infinite, Timeout.Infinite );
        }

        public ILogger Logger
        {
            get
            {
                return _logger;
            }
            set
            {
                // Both dependencies may be replaced only while stopped, and never with null.
                ValidateStateAndValue( value );

                _logger = value;
            }
        }

        public IConfigStorage ConfigStorage
        {
            get
            {
                return _storage;
            }
            set
            {
                ValidateStateAndValue( value );

                _storage = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsIdle
        {
            get
            {
                return _isIdle;
            }
            private set
            {
                _isIdle = value;
                // Raised on whichever thread sets the value, which for the timer callback is a
                // thread pool thread.
                OnPropertyChanged( new PropertyChangedEventArgs( "IsIdle" ));
            }
        }

        public bool IsRunning
        {
            get
            {
                return _isRunning;
            }
        }

        private void ValidateStateAndValue( object value )
        {
            if ( value == null )
            {
                throw new ArgumentNullException( "value" );
            }

            if ( _isRunning )
            {
                throw new InvalidOperationException( RUN_ERROR );
            }
        }

        public void Run()
        {
            // ConfigStorage must be set before Run, and the config is reloaded from storage on
            // every start.
            var config = ConfigStorage.LoadConfig();

            var errors = config.Validate();

            // Any validation error aborts the start: each message is logged and the timer stays
            // disarmed.
            if ( errors.Any() )
            {

                foreach ( var item in errors )
                {
                    _logger.LogError( item.Value );
                }

                return;
            }

            _config = config;
            _isRunning = true;
            // A due time of 0 runs the first update immediately on a thread pool thread.
            _timer.Change( 0, Timeout.Infinite );
        }

        public void Stop()
        {
            // A callback already in progress keeps its own config, and the lock keeps it from
            // re-arming the timer after this.
            lock ( _lock )
            {
                _timer.Change( Timeout.Infinite, Timeout.Infinite );
                _isRunning = false;
                _config = null;
            }
        }

        /// <summary>
        /// The downloader overwrites this single file, and the wallpaper and window-color commands
        /// read it.
        /// </summary>
        public string SavedImagePath
        {
            get
            {
                return Path.Combine( Environment.GetFolderPath( 
                    Environment.SpecialFolder.MyPictures ), "bing_save.bmp" );
            }
        }

        /// <summary>
        /// Acts only while running with PreventBlackWallpaper on, and only when the current
        /// wallpaper path comes back empty.
        /// </summary>
        public void NotifyWallpaperChanged()
        {
            if ( !_isRunning )
            {
                return;
            }

            if ( ! _config.PreventBlackWallpaper )
            {
                return;
            }

            var wallpaperPath = GetDesktopWallpaperPath( _logger );

            if ( string.IsNullOrWhiteSpace( wallpaperPath ))
            {
                Logger.LogMessage( "No wallpaper applied, use Bing image." );
                // force change wallpaper
                if ( File.Exists( SavedImagePath ))
                {
                    // The saved image exists, so it is re-applied at once on the calling thread
                    // without a download.
                    CommandBuilder.GenereateSetWallpaperCommand().Run( new CommandContext( this ));
                }
                else
                {
                    // There is no saved image yet, so an immediate download is scheduled instead.
                    _timer.Change( 0, Timeout.Infinite );
                }
            }
        }

        protected virtual void OnPropertyChanged( PropertyChangedEventArgs e )
        {
            if ( PropertyChanged != null )
            {
                PropertyChanged( this, e );
            }
        }

        /// <summary>
        /// The finally block re-arms the timer while running, so a failed download still schedules a
        /// retry after the normal period.
        /// </summary>
        private void TimerCallback( object state )
        {
            // IsIdle stays false for the whole run, including the re-arm in the finally block.
            IsIdle = false;

            try
            {
                // update and generate wallpaper
                CommandBuilder.GenerateUpateWallpaperCommand().Run( new CommandContext( this ));
            }
            catch ( Exception e )
            {
                // An exception from any command is logged here and does not end the schedule.
                _logger.LogError( e.Message );
            }
            finally
            {
                // restart timer, unless Stop came during the run
                lock ( _lock )
                {
                    if ( _isRunning )
                    {
                        var period = ComputePeriod();

                        // period / SECOND is integer division, so any sub-second remainder is
                        // dropped from the message.
                        _logger.LogMessage( string.Format( "Download Bing image after {0} seconds" , period / SECOND ));
                        _timer.Change( period, Timeout.Infinite );
                    }
                }

                IsIdle = true;
            }
        }

        /// <summary>
        /// Returns the delay in milliseconds to the next update. For PERIOD_MINUTE with Period "60"
        /// that is 60 × 60 × 1000 = 3,600,000 ms, logged as 3600 seconds. For PERIOD_TIME the
        /// target is today's HH:MM, or tomorrow's if that time has already passed.
        /// </summary>
        private long ComputePeriod()
        {
            if ( _config.PeriodType == Config.PERIOD_MINUTE )
            {
                return long.Parse( _config.Period ) * 60 * SECOND;
            }

            if ( _config.PeriodType == Config.PERIOD_TIME )
            {
                var now = DateTime.Now;
                // Validate has already checked Period as two-digit HH:MM, so the colon sits at
                // index 2.
                var colonIndex = _config.Period.IndexOf( ':' );

                var datetime = new DateTime( now.Year, now.Month, now.Day,
                    int.Parse( _config.Period.Substring( 0, colonIndex )),
                    int.Parse( _config.Period.Substring( colonIndex + 1 )),
                    0 );

                // calculate till next current time on
                var timespan = datetime - now;

                // Example: Period "07:30" at 09:00 gives −1.5 h, so the target moves to tomorrow
                // at 07:30 and the delay becomes 22.5 h, or 81,000,000 ms.
                if ( timespan.TotalMilliseconds < 0)
                {
                    datetime = datetime.AddDays( 1 );

                    timespan = datetime - now;
                }

                return (long) timespan.TotalMilliseconds;
            }

            _logger.LogError( "Unknown Period Type" );
            return 0L;
        }

        /// <summary>
        /// Reads the current wallpaper path with SPI_GETDESKWALLPAPER into a 256-character buffer.
        /// On failure it logs the Win32 error code and returns an empty string, which the caller
        /// treats the same as having no wallpaper.
        /// </summary>
        private static string GetDesktopWallpaperPath( ILogger logger )
        {
            const int MAX_PATH = 256;

            var sb = new StringBuilder( MAX_PATH );

            if ( !SPIWrapper.SystemParametersInfo( SPI.SPI_GETDESKWALLPAPER,
                MAX_PATH, sb, SPIF.None ))
            {
                logger.LogError( string.Format( "Get desktop wallpaper failed : 0x{0:X8}" ,
                    Marshal.GetLastWin32Error()));

                // no wallpaper or get path failed?
                return string.Empty;
            }

            logger.LogMessage( string.Format( "Current wallpaper is : {0}" ,
                sb.ToString()));

            return sb.ToString();
        }
    }
}
