/*
 * Declares the application core: a swappable logger and config storage, a read-only saved image
 * path, run and stop control, and idle and running state, with change notification through
 * INotifyPropertyChanged.
 */
using System.ComponentModel;

namespace BingPaper.Interfaces
{
    interface IAppCore : INotifyPropertyChanged
    {
        ILogger Logger
        {
            get;
            set;
        }

        IConfigStorage ConfigStorage
        {
            get;
            set;
        }

        //Read-Only
        string SavedImagePath
        {
            get;
        }

        void NotifyWallpaperChanged();

        void Run();

        void Stop();

        bool IsIdle
        {
            get;
        }

        bool IsRunning
        {
            get;
        }
    }
}
