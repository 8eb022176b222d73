/*
 * Storage for accumulated messages keyed by trigger type: enqueue any message, then list or
 * dequeue messages by trigger type, and read per-type card counts and the trigger types present.
 */
using System.Collections.Generic;

using BRITEVEX.SlotoCardsV2.CardsReceived.View.ViewData;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Storage;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Storage
{
	interface ICardsReceivedAccumulationStorage: ICardsReceivedStorage
	{
		CardsReceivedEventArgs[] GetMessagesByTriggerType(string triggerType);
		void EnqueueMessage(CardsReceivedEventArgs message);
		CardsReceivedEventArgs DequeueMessage(string triggerType);

		Dictionary<string, int> GetAccumulatedCardsCount();
		/// <summary>
		/// The name is spelled Messege here and in ICardsReceivedAccumulationRootInteractor, so a
		/// rename has to cover both.
		/// </summary>
		string[] GetAccumulatedMessegeTriggerTypes();
	}
}
