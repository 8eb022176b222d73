/*
 * Answers recovery questions from stored state. It reports whether the flow should resume at the
 * wheels screen, which holds while the stored game is not finished, and returns the ids of the
 * stored wheels.
 */
using System.Linq;
using SF.Tools;
using BRITEVEX.WheelOfStarsV2.Api.Exceptions;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;
using BRITEVEX.WheelOfStarsV2.Common.Storage;
using BRITEVEX.WheelOfStarsV2.Root.Storage;
using XLog;

namespace BRITEVEX.WheelOfStarsV2.Root.Interactor
{
	internal class RecoveryGameFlowInteractor : IRecoveryGameFlowInteractor
	{
		#region fields

		private readonly IGameStateStorage _gameStateStorage;
		private readonly IWheelStorage _wheelStorage;

		#endregion

		#region construct+dispose

		public RecoveryGameFlowInteractor(
			IGameStateStorage gameStateStorage,
			IWheelStorage wheelStorage)
		{
			_gameStateStorage = gameStateStorage;
			_wheelStorage = wheelStorage;
		}
		#endregion

		#region interface

		public bool StartFromWheelsScreen => !_gameStateStorage.GameFinished;

		public int[] GetWheelIds()
		{
			// Recovery expects exactly two wheels. Any other count, including zero, logs an error
			// and returns null, so callers must check for null before using the result.
			if (_wheelStorage.Wheels.Count != 2)
			{
				Logger.Error("Wheels count should be 2 in recovery step");
				return null;
			}
			// Ids come back in the storage's own order, one per wheel.
			return _wheelStorage.Wheels.Select(model => model.Id)
				.ToArray();
		}
		#endregion

		private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(RecoveryGameFlowInteractor));
	}
}
