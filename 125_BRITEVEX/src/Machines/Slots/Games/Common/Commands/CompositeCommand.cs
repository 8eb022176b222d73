/*
 * Runs a fixed group of commands as one command.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
	public class CompositeCommand : ICommand
	{
		private readonly ICommand[] _commands;

		public CompositeCommand(params ICommand[] commands)
		{
			_commands = commands;
		}

		public void Execute()
		{
			// Commands run in the order they were passed. An empty argument list does nothing.
			for(var i = 0; i < _commands.Length; i++)
			{
				_commands[i].Execute();
			}
		}
	}
}
