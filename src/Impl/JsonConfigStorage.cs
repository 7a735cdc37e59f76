/*
 * Loads and saves Config as JSON through an IReaderWriterProvider, which must be assigned after
 * construction. Loading falls back to Config.CreateDefaultConfig when the reader yields no object
 * or parsing throws an ApplicationException; those defaults are returned but not written back.
 * Saving writes the whole config as one JSON string.
 */
using LitJson;
using System;
using BingPaper.Interfaces;

namespace BingPaper.Impl
{
    class JsonConfigStorage : IConfigStorage
    {
        private ILogger _logger;

        public JsonConfigStorage( ILogger logger )
        {
            if ( logger == null )
            {
                throw new ArgumentNullException( "logger" );
            }

            _logger = logger;
        }

        public Config LoadConfig()
        {
            // Throws InvalidOperationException when no provider is assigned; the check comes
            // before any stream is opened.
            ensureInitialized();

            using ( var reader = ReaderWriterProvider.createReader() )
            {
                try
                {
                    var config = JsonMapper.ToObject<Config>( reader );

                    // A null result falls back to the defaults with a warning.
                    if ( config == null )
                    {
                        _logger.LogWarn( "empty config, use default config instead." );
                        config = Config.CreateDefaultConfig();
                    }

                    return config;
                }
                catch ( ApplicationException e )
                {
                    _logger.LogError( string.Format( "load config failed : {0}" , e.Message ));
                    _logger.LogMessage( "created empty config" );
                    return Config.CreateDefaultConfig();
                }
            }
        }

        void ensureInitialized()
        {
            if ( ReaderWriterProvider == null )
            {
                throw new InvalidOperationException( "ReaderWriterProvider properties is not initialized" );
            }
        }

        public void SaveConfig( Config config )
        {
            if ( config == null )
            {
                throw new ArgumentNullException( "config" );
            }

            ensureInitialized();

            // The provider's writer truncates the file first, so the new JSON fully replaces the
            // old content.
            using ( var writer = ReaderWriterProvider.createWriter() )
            {
                try
                {
                    writer.Write( JsonMapper.ToJson( config ) );
                }
                catch ( ApplicationException e )
                {
                    _logger.LogError( string.Format("save config failed : {0}" , e.Message ));
                }
            }
        }

        public IReaderWriterProvider ReaderWriterProvider { get; set; }
    }
}
