/*
 * Read-only and mutable contracts for the regular cards received queue. Readers get a collection
 * and a NewItemsAdded event, and the mutable contract adds enqueue and dequeue.
 */
using System;
using System.Collections.Generic;

using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Storage;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Storage
{
	public interface IRegularCardsReceivedStorage : ICardsReceivedStorage
	{
		IReadOnlyCollection<CardsReceivedEventArgs> CardsReceivedEventArgs { get; }

		event Action<CardsReceivedEventArgs> NewItemsAdded;
	}

	public interface IRegularCardsReceivedStorageMutable : IRegularCardsReceivedStorage
	{
		/// <summary>
		/// The new keyword hides the base event. An implementation can back the two declarations
		/// with different events, so subscribe through the interface whose event the raiser uses.
		/// </summary>
		new event Action<CardsReceivedEventArgs> NewItemsAdded;

		void EnqueueMessage(CardsReceivedEventArgs eventArgs);
		CardsReceivedEventArgs DequeueMessage();
	}
}
