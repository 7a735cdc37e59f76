/*
 * Runs its child commands in the given order against one shared context. An exception from any
 * child stops the rest and propagates to the caller. Condition, when set, gates the whole group.
 */
using BingPaper.Interfaces;

namespace BingPaper.Impl.Command
{
    class CompositeCommand : ConditionalCommand
    {
        ICommand[] _commands;

        public CompositeCommand( params ICommand[] commands )
        {
            _commands = commands;
        }

        protected override void Execute( ICommandContext context )
        {
            foreach ( var command in _commands )
            {
                command.Run( context );
            }
        }
    }
}
