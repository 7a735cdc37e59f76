/*
 * Declares the state a command receives: a logger, the image save path, the Config and the current
 * image name, each readable and settable.
 */
namespace BingPaper.Interfaces
{
    interface ICommandContext
    {
        ILogger Logger
        {
            get;
            set;
        }

        string ImageSavePath
        {
            get;
            set;
        }

        Config Config
        {
            get;
            set;
        }

        string CurrentImageName
        {
            get;
            set;
        }
    }
}
