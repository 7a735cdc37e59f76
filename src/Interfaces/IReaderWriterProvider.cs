/*
 * Declares two factory methods, one returning a TextReader and one a TextWriter.
 */
using System.IO;

namespace BingPaper.Interfaces
{
    interface IReaderWriterProvider
    {
        TextReader createReader();
        TextWriter createWriter();
    }
}
