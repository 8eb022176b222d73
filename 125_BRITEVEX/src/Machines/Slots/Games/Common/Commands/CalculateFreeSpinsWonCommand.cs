/*
 * Works out how many free spins one spin response added compared with the previous response and
 * exposes that count as Result after Execute. A caller-supplied predicate decides whether the
 * change counts; if it rejects the difference, Result is 0.
 */
using System;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
	public class CalculateFreeSpinsWonCommand : ICommandWithResult<int>
	{
		private readonly SpinResponseEx _currentResponse;
		private readonly SpinResponseEx _previousResponse;
		private readonly Func<int, bool> _isQuantityChangedFunc;

		public CalculateFreeSpinsWonCommand(SpinResponseEx currentResponse, SpinResponseEx previousResponse, Func<int, bool> isQuantityChangedFunc)
		{
			_currentResponse = currentResponse;
			_previousResponse = previousResponse;
			_isQuantityChangedFunc = isQuantityChangedFunc;
		}

		public void Execute()
		{
			var result = 0;
			// A missing previous response counts as zero earlier free spins, so the first
			// response's whole free spin list is treated as won.
			var previousFreeSpins = _previousResponse == null ? 0 : _previousResponse.FreeSpins.Count;
			var freeSpinsWinCount = _currentResponse.FreeSpins.Count - previousFreeSpins;

			if(_isQuantityChangedFunc(freeSpinsWinCount))
			{
				// When the response promises more free spins than it lists, one extra is added.
				// Example: previous count 3, current count 8, TotalFreeSpins 10 gives 5, then 6
				// because 10 > 8.
				result = _currentResponse.TotalFreeSpins > _currentResponse.FreeSpins.Count ? freeSpinsWinCount + 1 : freeSpinsWinCount;
			}

			Result = result;
		}

		public int Result { get; private set; }
	}
}
