/*
 * The write side of the ace progress cache: it stores view data against cards-received event args
 * and can clear everything.
 */
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Storage
{
	public interface IAceChallengeProgressStorageMutable
	{
		void AddProgress(CardsReceivedEventArgs args, AceProgressViewData data);
		void Clear();
	}
}
