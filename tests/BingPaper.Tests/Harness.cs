/*
 * Wires AppCore the way the app does, over a temporary config file, and runs a python stub of the
 * Bing image server for the update tests. The harness gathers every log line under a lock and
 * polls it to tell when a run has ended. The stub server has one process-wide port, published
 * through BING_BASE_URL by the static constructor. It records each request line it prints and
 * serves PNGs written into its folder. Tests run one at a time because that variable, the desktop
 * wallpaper and the registry are shared by the whole process and user.
 */
using BingPaper.Impl;
using BingPaper.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace BingPaper.Tests
{
    /// <summary>
    /// The core joined as Program joins it, over a temporary config file. Logs holds every line
    /// that reaches the UI model.
    /// </summary>
    class Harness : IDisposable
    {
        public readonly Model Model = new Model();
        public readonly List<string> Logs = new List<string>();
        public readonly ILogger Logger;
        public readonly ReaderWriterProvider Provider;
        public readonly AppCore Core;

        public Harness( string configJson )
        {
            // Logs is locked because the core writes from its timer thread while the test thread
            // reads through Count.
            Model.LogAdded += msg => { lock ( Logs ) Logs.Add( msg ); };
            Logger = new BingPaper.UI.Logger( Model );
            // GetTempFileName creates an empty file, which the next line overwrites with the given
            // JSON.
            Provider = new ReaderWriterProvider { ConfigPath = Path.GetTempFileName() };
            File.WriteAllText( Provider.ConfigPath, configJson );
            Core = new AppCore
            {
                Logger = Logger,
                ConfigStorage = new JsonConfigStorage( Logger ) { ReaderWriterProvider = Provider }
            };
        }

        /// <summary>
        /// Matches by substring, so "Download Bing image after" counts every scheduling line
        /// whatever its seconds.
        /// </summary>
        public int Count( string text )
        {
            lock ( Logs )
            {
                return Logs.Count( x => x.Contains( text ));
            }
        }

        /// <summary>
        /// Waits until the nth run has ended: its next run (or the given text) is logged and the core
        /// is idle again.
        /// </summary>
        public void WaitForRun( int nth = 1, string text = "Download Bing image after" )
        {
            var watch = Stopwatch.StartNew();

            // Both conditions must hold, for example WaitForRun(2) needs a second matching line
            // and an idle core. The loop polls every 50 ms and fails after 30 s, dumping the logs
            // into the message.
            while ( Count( text ) < nth || !Core.IsIdle )
            {
                Assert.True( watch.Elapsed.TotalSeconds < 30, "no run ended: " + string.Join( "\n", Logs ));
                Thread.Sleep( 50 );
            }
        }

        public void Dispose()
        {
            // The core is stopped before its temporary config file is deleted.
            Core.Stop();
            File.Delete( Provider.ConfigPath );
        }
    }

    /// <summary>
    /// Runs stubs/bing/server.py on a folder of its own. The port is chosen once, before the core
    /// first reads BING_BASE_URL.
    /// </summary>
    class StubServer : IDisposable
    {
        /// <summary>
        /// FreePort runs once per process, so every StubServer instance listens on the same port.
        /// Each test must dispose its server before the next one starts.
        /// </summary>
        static readonly int Port = FreePort();

        public readonly string Folder = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString());
        public readonly List<string> Requests = new List<string>();
        readonly Process _process;
        DateTime _mtime = DateTime.Now.AddHours( -1 );

        static StubServer()
        {
            Environment.SetEnvironmentVariable( "BING_BASE_URL", "http://127.0.0.1:" + Port );
        }

        public StubServer( bool noHd = false )
        {
            Directory.CreateDirectory( Folder );
            // The stub script is found five directory levels above the test output folder.
            var script = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/bing/server.py" );
            // Arguments are the script, the port, the served folder and an optional --no-hd flag.
            // The flag becomes an empty string when noHd is false.
            _process = new Process { StartInfo = new ProcessStartInfo( "python3",
                string.Format( "\"{0}\" {1} \"{2}\" {3}", script, Port, Folder, noHd ? "--no-hd" : "" ))
                { UseShellExecute = false, RedirectStandardOutput = true } };
            // Every non-null stdout line is kept. Requested later filters these lines by their
            // "GET " prefix.
            _process.OutputDataReceived += ( sender, e ) => { if ( e.Data != null ) lock ( Requests ) Requests.Add( e.Data ); };
            _process.Start();
            _process.BeginOutputReadLine();

            // The connection is retried every 100 ms. Once i reaches 100, the filter no longer
            // catches the exception, so the SocketException escapes the constructor after about
            // ten seconds.
            for ( var i = 0; ; i++ )
            {
                try
                {
                    new TcpClient( "127.0.0.1", Port ).Close();
                    return;
                }
                catch ( SocketException ) when ( i < 100 )
                {
                    Thread.Sleep( 100 );
                }
            }
        }

        /// <summary>
        /// Adds a PNG of one colour, newer than every image added before.
        /// </summary>
        public void AddImage( string name, Color color, string market = "" )
        {
            // An empty market puts the image directly in Folder, while a market code puts it in a
            // subfolder of that name.
            var path = Path.Combine( Folder, market, name );
            Directory.CreateDirectory( Path.GetDirectoryName( path ));

            using ( var bitmap = new Bitmap( 64, 48 ))
            using ( var g = Graphics.FromImage( bitmap ))
            {
                g.Clear( color );
                bitmap.Save( path, System.Drawing.Imaging.ImageFormat.Png );
            }

            // Times start one hour before construction and step one minute per image. The first
            // image gets now minus 59 minutes and the second gets now minus 58.
            File.SetLastWriteTime( path, _mtime = _mtime.AddMinutes( 1 ));
        }

        public string[] Requested( string path )
        {
            lock ( Requests )
            {
                return Requests.Where( x => x.StartsWith( "GET " + path )).ToArray();
            }
        }

        static int FreePort()
        {
            // Binding to port 0 lets the OS pick a free port, which is released again right after
            // being read.
            var listener = new TcpListener( IPAddress.Loopback, 0 );
            listener.Start();
            var port = ( (IPEndPoint) listener.LocalEndpoint ).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // WaitForExit follows Kill so the process has ended before its folder is deleted
            // recursively.
            _process.Kill();
            _process.WaitForExit();
            Directory.Delete( Folder, true );
        }
    }
}
