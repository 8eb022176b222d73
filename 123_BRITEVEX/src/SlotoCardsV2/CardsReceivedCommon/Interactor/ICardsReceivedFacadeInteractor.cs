/*
 * Facade interactor contract: initialise under a stop token, raise CardsReceivedTriggerFired with
 * a string, and either report or await a delayed show.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor
{
	public interface ICardsReceivedFacadeInteractor
	{
		event Action<string> CardsReceivedTriggerFired;

		Task<Unit> Initialize(CancellationToken stopToken);
		bool ShouldBeShownDelayed();
		Task<bool> GetDelayedTask();
	}
}
