/*
 * Base for commands gated by an optional predicate. Run rejects a null context, then calls Execute
 * only if Condition is null or returns true for that context.
 */
using BingPaper.Interfaces;
using System;

namespace BingPaper.Impl.Command
{
    abstract class ConditionalCommand : ICommand
    {
        public void Run( ICommandContext context )
        {
            if ( context == null )
            {
                throw new ArgumentNullException( "context" );
            }

            if ( Condition == null || Condition( context ))
            {
                Execute( context );
            }
        }

        protected abstract void Execute( ICommandContext context );

        public Func<ICommandContext, Boolean> Condition { get; set; }
    }
}
