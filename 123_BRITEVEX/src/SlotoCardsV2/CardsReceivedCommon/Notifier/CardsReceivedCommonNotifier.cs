/*
 * Loads the cards affected by a cards-received event and, when at least one of them is a new shiny
 * sticker, publishes all of them on the event bus under the "OnCardReceived" topic.
 * NotifyNewShinyReceived is the only public entry point. It awaits the loader, returns false if
 * cancellation was requested in the meantime, and returns true only when it published. The private
 * NotifyCardsReceived copies each card state's id, type name, count and new flag into an
 * AffectedCard array, keeping the loader's order, and tags the payload with the trigger type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using BRITEVEX.SlotoCardsV2.Contracts;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Notifier
{
    internal class CardsReceivedCommonNotifier : ICardsReceivedCommonNotifier
    {
        private readonly IEventBusService _eventBusService;
        private readonly IAffectedCardsLoader _affectedCardsLoader;

        public CardsReceivedCommonNotifier(IEventBusService eventBusService, IAffectedCardsLoader affectedCardsLoader)
        {
            _eventBusService = eventBusService;
            _affectedCardsLoader = affectedCardsLoader;
        }

        public async Task<bool> NotifyNewShinyReceived(CardsReceivedEventArgs message, CancellationToken stopToken)
        {
            // The loader gets no token, so cancellation is only noticed after the load has
            // finished.
            var affectedCards = await _affectedCardsLoader.GetAffectedCards(message);

            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            // A shiny card that is not new, or a new card of another type, does not trigger
            // publishing. When the check matches, every affected card is published, not only the
            // shiny ones.
            if (affectedCards.Any(x => x.Config.Type == SlotoCardType.ShinySticker && x.IsNew))
            {
                NotifyCardsReceived(message.TriggerType, affectedCards);
                return true;
            }

            return false;
        }

        private void NotifyCardsReceived(string triggerType, IEnumerable<CardState> affectedCards)
        {
            var contract = affectedCards;

            if (contract == null)
            {
                return;
            }

            var cardReceiveInfo = new CardReceiveInfoPublishData();

            // The sequence is materialised once so that the array size and the indexed reads come
            // from the same list.
            var contractList = contract.ToList();

            cardReceiveInfo.AffectedCards = new AffectedCard[contractList.Count];
            cardReceiveInfo.TriggerType = triggerType;

            for (var i = 0; i < cardReceiveInfo.AffectedCards.Length; i++)
            {
                var card = contractList[i];

                // CardType carries the enum member name produced by ToString, not its numeric
                // value.
                cardReceiveInfo.AffectedCards[i] = new AffectedCard
                {
                    CardId = card.Id,
                    CardType = card.Config.Type.ToString(),
                    Count = card.Count,
                    IsNew = card.IsNew
                };
            }

            _eventBusService.SerializeAndPublish("BRITEVEX.SlotoCardsV2", "OnCardReceived",
                cardReceiveInfo);
        }
    }
}
