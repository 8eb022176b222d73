/*
 * Contract for a disposable component that tracks time for one trigger type between StartCheck and
 * StopCheck.
 */
using System;
using BRITEVEX.PersonalOffers.API.Model;

namespace BRITEVEX.QuickBuyOffer
{
	public interface IQuickBuyOfferTimeTrackingComponent : IDisposable
	{
		void StartCheck(TriggerType triggerType);
		void StopCheck();
	}
}
