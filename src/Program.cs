/*
 * Starts the Windows Forms app. One Model is shared by the UI logger and the main form. The
 * AppCore gets that logger and a JSON config store before the form receives all three.
 */
using BingPaper.Impl;
using BingPaper.UI;
using System;
using System.Windows.Forms;

namespace BingPaper
{
    static class Program
    {
        /// <summary>
        /// 해당 애플리케이션의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main( string[] args )
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault( false );
            Application.Run( Initialize() );
        }

        static MainForm Initialize()
        {
            var model = new Model();
            ILogger logger = new Logger( model );

            // Logger and ConfigStorage are set during construction, while the core is still
            // stopped, because their setters throw once it is running.
            var core = new AppCore
            {
                Logger = logger,
                ConfigStorage = new JsonConfigStorage( logger ) { ReaderWriterProvider = new ReaderWriterProvider() }
            };

            return new MainForm( model, core, logger );
        }
    }
}
