using EventBus;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Interactor;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Storage;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Presenter
{
    /// <summary>
    /// The clan facts the cards-received popup shows, from the clan info cached for it (logo, members' names and
    /// avatars); thanks are sent to the clan over the bus ("BRITEVEX.Clans"/"SayThanks").
    /// </summary>
    internal class ClansCRSInteractor : IClansCRSInteractor
    {
        private readonly IClansCRSStorageMutable _storage;
        private readonly IEventBusService _eventBusService;

        public ClansCRSInteractor(IClansCRSStorageMutable storage, IEventBusService eventBusService)
        {
            _storage = storage;
            _eventBusService = eventBusService;
        }

        public string GetClanLogoUrl(string clanId) => _storage.IsClanInfoCached ? _storage.CurrentClanLogo : null;

        public bool IsCurrentUserInClan() => _storage.IsClanInfoCached;

        public void SayThanks(string clanId) => _eventBusService.Publish("BRITEVEX.Clans", "SayThanks", clanId);

        public string GetUserName(string userId) => _storage.GetUserName(userId);

        public string GetUserAvatar(string userId) => _storage.GetUserAvatar(userId);
    }
}
