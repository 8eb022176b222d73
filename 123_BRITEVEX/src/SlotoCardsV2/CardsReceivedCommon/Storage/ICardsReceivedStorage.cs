/*
 * Base storage contract that returns the stored messages as an array. The regular, accumulation
 * and clans storages extend it.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Storage
{
	public interface ICardsReceivedStorage
	{
		CardsReceivedEventArgs[] GetMessages();
	}
}
