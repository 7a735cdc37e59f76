/*
 * Opens the config file for JsonConfigStorage and creates it empty if it is missing. The path
 * defaults to .BingPaperConfig in the user profile folder unless ConfigPath is set.
 */
using BingPaper.Interfaces;
using System.Text;
using System.IO;
using System;

namespace BingPaper.Impl
{
    class ReaderWriterProvider : IReaderWriterProvider
    {
        string _configPath;
        internal string ConfigPath
        {
            get
            {
                // A null or empty path, including one set explicitly, falls back to the default,
                // which is then cached.
                if ( !string.IsNullOrEmpty( _configPath ) )
                {
                    return _configPath;
                }

                _configPath = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.UserProfile ),
                    ".BingPaperConfig");

                return _configPath;
            }
            set
            {
                _configPath = value;
            }
        }

        public TextReader createReader()
        {
            // The reader shares read access only, and the writer shares nothing, so a reader and a
            // writer cannot have the file open at once.
            return new StreamReader( EnsureConfigFileExisted( FileAccess.Read, FileShare.Read ),  Encoding.UTF8  );
        }

        public TextWriter createWriter()
        {
            var stream = EnsureConfigFileExisted( FileAccess.Write, FileShare.None );
            // OpenOrCreate does not truncate, so without this a shorter JSON would leave the tail
            // of the old content in the file.
            stream.SetLength( 0 );
            return new StreamWriter( stream, Encoding.UTF8 );
        }

        Stream EnsureConfigFileExisted( FileAccess access, FileShare share )
        {
            return File.Open( ConfigPath, FileMode.OpenOrCreate, access, share );
        }
    }
}
