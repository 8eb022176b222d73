/*
 * Base trigger contract: a string trigger type, a Fired event carrying a string, and enable and
 * disable calls.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers
{
	internal interface ICardsReceivedTrigger
	{
		event Action<string> Fired;

		string TriggerType { get; }

		void Enable();
		void Disable();
	}
}
