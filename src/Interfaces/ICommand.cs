/*
 * Declares a command whose Run method takes an ICommandContext as its only input.
 */
namespace BingPaper.Interfaces
{
    interface ICommand
    {
        void Run(ICommandContext context);
    }
}
