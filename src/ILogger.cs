/*
 * Declares a logging contract with three severity levels: message, warning and error.
 */
namespace BingPaper
{
    interface ILogger
    {
        void LogMessage(string msg);
        void LogWarn(string msg);
        void LogError(string msg);
    }
}
