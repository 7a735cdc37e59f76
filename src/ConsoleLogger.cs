/*
 * Implements ILogger by writing each message to the console, prefixed with a level tag such as
 * [MSG], [Warn] or [Error].
 */
using System;

namespace BingPaper
{
    class ConsoleLogger : ILogger 
    {
        public void LogMessage( string msg )
        {
            Console.WriteLine( "[MSG] {0}" , msg );
        }

        public void LogWarn( string msg )
        {
            Console.WriteLine( "[Warn] {0}" , msg );
        }

        public void LogError( string msg )
        {
            Console.WriteLine( "[Error] {0}" , msg );
        }
    }
}
