/*
 * Starts and stops watching triggers, and raises TriggerFired with a string.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers
{
	interface ICardsReceivedTriggersObserver
	{
		event Action<string> TriggerFired;

		void StartObserveTriggers();
		void StopObserveTriggers();
	}
}
