/*
 * Declares loading and saving a Config, plus a settable reader/writer provider property.
 */
namespace BingPaper.Interfaces
{
    interface IConfigStorage
    {
        Config LoadConfig();

        void SaveConfig(Config config);

        IReaderWriterProvider ReaderWriterProvider
        {
            get;
            set;
        }
    }
}
