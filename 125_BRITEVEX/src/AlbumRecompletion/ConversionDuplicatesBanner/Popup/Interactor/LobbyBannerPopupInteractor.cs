/*
 * Exposes the banner's background URL and conversion time from the shared lobby banner context,
 * reading both on each access instead of caching them.
 */
using BRITEVEX.AlbumRecompletion.API.LobbyBanner;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Popup.Interactor
{
    internal class LobbyBannerPopupInteractor : ILobbyBannerPopupInteractor
    {
        private readonly ILobbyBannerContext _lobbyBannerContext;

        public LobbyBannerPopupInteractor(ILobbyBannerContext lobbyBannerContext)
        {
            _lobbyBannerContext = lobbyBannerContext;
        }

        public string BgUrl => _lobbyBannerContext.InAppMessage.Url;
        public float ExpirationTime => _lobbyBannerContext.ConversionAvailabilityInfo.ConversionTime;
    }
}
