/*
 * Runs a boolean predicate command and then invokes one of two optional actions depending on its
 * result.
 */
using System;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
	public class ConditionalRunActionCommand : ICommand
	{
		private readonly ICommandWithResult<bool> _predicateCommand;
		private readonly Action _trueAction;
		private readonly Action _falseAction;

		public ConditionalRunActionCommand(ICommandWithResult<bool> predicateCommand, Action trueAction = null, Action falseAction = null)
		{
			_predicateCommand = predicateCommand;
			_trueAction = trueAction;
			_falseAction = falseAction;
		}

		public void Execute()
		{
			// The predicate is re-executed on every Execute, so its Result is fresh and never left
			// over from an earlier run.
			_predicateCommand.Execute();

			if(_predicateCommand.Result)
			{
				RunAction(_trueAction);
			}
			else
			{
				RunAction(_falseAction);
			}
		}

		private void RunAction(Action action)
		{
			// A branch left as null is simply skipped, so either action may be omitted.
			action?.Invoke();
		}
	}
}
