/*
 * Command that always yields the value given at construction.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
	public class ConstantResultCommand<T> : ICommandWithResult<T>
	{
		private readonly T _staticValue;

		public ConstantResultCommand(T staticValue)
		{
			_staticValue = staticValue;
		}

		public void Execute()
		{
			Result = _staticValue;
		}

		/// <summary>
		/// Holds default(T) until Execute has been called at least once.
		/// </summary>
		public T Result { get; private set; }
	}
}
