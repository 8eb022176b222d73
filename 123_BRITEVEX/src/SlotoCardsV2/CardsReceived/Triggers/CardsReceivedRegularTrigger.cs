/*
 * Turns each NewItemsAdded notification from the regular cards-received storage into a Fired event
 * that carries this trigger's type string, and ignores the event arguments. Disable and Dispose
 * both detach the storage handler.
 */
using JetBrains.Annotations;
using BRITEVEX.SlotoCardsV2.CardsReceived.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;
using System;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Triggers
{
    [UsedImplicitly]
    class CardsReceivedRegularTrigger : ICardsReceivedTrigger
    {
        private readonly IRegularCardsReceivedStorage _cardsReceivedStorage;

        public CardsReceivedRegularTrigger(IRegularCardsReceivedStorage cardsReceivedStorage)
        {
            _cardsReceivedStorage = cardsReceivedStorage;
        }

        public string TriggerType => "CardsReceivedRegularTrigger";

        public void Enable()
        {
            // Unsubscribing first means repeated Enable calls still leave only one handler
            // attached, so Fired is raised once per storage notification.
            Disable();
            _cardsReceivedStorage.NewItemsAdded += OnShowCardReceive;
        }

        public void Disable()
        {
            _cardsReceivedStorage.NewItemsAdded -= OnShowCardReceive;
        }

        public void Dispose()
        {
            Disable();
        }

        #region Events

        /// <summary>
        /// Starts with an empty handler, so Fired can be invoked without a null check even when
        /// nothing has subscribed.
        /// </summary>
        public event Action<string> Fired = (string a) => { };

        private void OnShowCardReceive(CardsReceivedEventArgs args)
        {
            Fired(TriggerType);
        }

        #endregion
    }
}
