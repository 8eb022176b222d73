using BRITEVEX.SlotoCardsV2.API.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Presenter
{
    /// <summary>
    /// Takes the cards messages of the clan album ("CLANS_ALBUM") into the clan cards-received queue.
    /// </summary>
    internal class ClansCardsReceivedMessageObserveStrategy : ICardsReceivedMessageObserveStrategy
    {
        private const string ClansTriggerType = "CLANS_ALBUM";

        private readonly ICardsReceivedMessageObserver _messageObserver;
        private readonly IClansCardsReceivedStorage _storage;
        private readonly ICardsReceivedEventArgsBuilder _eventArgsBuilder;

        public ClansCardsReceivedMessageObserveStrategy(ICardsReceivedMessageObserver messageObserver,
            IClansCardsReceivedStorage storage, ICardsReceivedEventArgsBuilder eventArgsBuilder)
        {
            _messageObserver = messageObserver;
            _storage = storage;
            _eventArgsBuilder = eventArgsBuilder;
        }

        public void StartHandleReceivedCards()
        {
            _messageObserver.InitializeWithSupportedTriggerTypes(SlotoCardsV2Settings.MinimumSupportedAlbum, new[] { ClansTriggerType });
            _messageObserver.CardsReceived += OnCardsReceived;
        }

        public void StopHandleReceivedCards()
        {
            _messageObserver.CardsReceived -= OnCardsReceived;
            _messageObserver.Deinitialize();
        }

        private bool OnCardsReceived(CardsReceivedMessage message)
        {
            _storage.EnqueueMessage(_eventArgsBuilder.Build(message));
            return true;
        }
    }
}
