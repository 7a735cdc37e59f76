using System;

namespace BingPaper.UI
{
    /// <summary>
    /// UI model; announces each log line written into it, on the writer's thread.
    /// </summary>
    class Model
    {
        public event Action<string> LogAdded;

        public void AddLog( string msg )
        {
            var l = LogAdded;

            if ( l != null )
            {
                l( msg );
            }
        }
    }
}
