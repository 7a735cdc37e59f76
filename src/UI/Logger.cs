/*
 * Implements ILogger by prefixing each message with its level and appending it to the Model, the
 * same instance that Program hands to the main form.
 */
using System;
using System.Globalization;

namespace BingPaper.UI
{
    class Logger : ILogger
    {
        private Model _model;

        /// <summary>
        /// A null model is rejected here, so every later log call has a target.
        /// </summary>
        public Logger( Model model )
        {
            if ( model == null )
            {
                throw new ArgumentNullException( "model" );
            }

            _model = model;
        }

        public void LogMessage( string msg )
        {
            AddLog( string.Format( "[INFO] {0}" , msg, CultureInfo.InvariantCulture ));
        }

        public void LogWarn( string msg )
        {
            AddLog( string.Format( "[WARN] {0}" , msg, CultureInfo.InvariantCulture ));
        }

        public void LogError( string msg )
        {
            AddLog( string.Format( "[ERROR] {0}" , msg, CultureInfo.InvariantCulture ));
        }

        private void AddLog( string msg )
        {
             _model.AddLog( msg );
        }
    }
}
