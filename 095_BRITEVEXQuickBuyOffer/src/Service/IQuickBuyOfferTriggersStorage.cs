/*
 * Contract for a disposable store of trigger types with an add event, clearing, an emptiness check
 * and access to the last trigger.
 */
using System;
using BRITEVEX.PersonalOffers.API.Model;

namespace BRITEVEX.QuickBuyOffer.Service
{
	public interface IQuickBuyOfferTriggersStorage : IDisposable
	{
		event Action<TriggerType> TriggerAdded;

		void AddTrigger(TriggerType trigger);
		void RemoveAll();
		bool IsEmpty();
		TriggerType GetLast();
	}
}
