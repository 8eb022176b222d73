// Stand-in for the shared collectibles library's image address resolver of the legacy album (BRITEVEX.Shared.Collectibles.SlotoCardsUrlResolver):
// the album and set addresses as the album resolver of SlotoCardsV2 builds them, the card addresses as its card resolver builds them.
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using DynamicConfig;
using SF.Common.Screen;

namespace BRITEVEX.Shared.Collectibles
{
    public class SlotoCardsUrlResolver
    {
        private readonly IAlbumUrlResolver _albumUrlResolver;
        private readonly ICardUrlResolver _cardUrlResolver;

        public SlotoCardsUrlResolver(IAlbumUrlResolver albumUrlResolver, ScreenSettings screenSettings, IDynamicConfig dynamicConfig)
        {
            _albumUrlResolver = albumUrlResolver;
            _cardUrlResolver = new CardUrlResolver(screenSettings, dynamicConfig);
        }

        public string GetImageUrlWithMobileUrlPostfix(string template) => _albumUrlResolver.GetImageUrlWithMobileUrlPostfix(template);

        public string GetBrandedSetLogoUrl(string template, bool isCompleted) => _albumUrlResolver.GetBrandedSetLogoUrl(template, isCompleted);

        /// <summary>An album's branded logo is named as a set's is: by its template and its completion.</summary>
        public string GetBrandedAlbumLogoUrl(string template, bool isCompleted) => _albumUrlResolver.GetBrandedSetLogoUrl(template, isCompleted);

        public string GetBackgroundOfAlbum(string template) => _albumUrlResolver.GetAlbumSetBackground(template);

        public string GetBackgroundOfSet(string template) => _albumUrlResolver.GetAlbumSetBackground(template);

        public string GetBigAvailableImageUrl(string template) => _cardUrlResolver.GetBigCardImageUrl(template);

        public string GetBigAbsentImageUrl(string template) => _cardUrlResolver.GetBigMaskImageUrl(template);

        public string GetSmallAvailableImageUrl(string template) => _cardUrlResolver.GetSmallCardImageUrl(template);
    }
}
