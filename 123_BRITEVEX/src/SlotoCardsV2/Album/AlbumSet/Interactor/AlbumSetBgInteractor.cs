/*
 * Serves a set's background: the current set is read live from the shared sets storage, and each
 * background template string is turned into a URL by the album URL resolver.
 */
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Storage;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor
{
    public class AlbumSetBgInteractor : IAlbumSetBgInteractor
    {
        private readonly IAlbumUrlResolver _urlResolver;
        private readonly IAlbumSetsStorage _setsStorage;

        public AlbumSetBgInteractor(IAlbumUrlResolver urlResolver, IAlbumSetsStorage setsStorage)
        {
            _urlResolver = urlResolver;
            _setsStorage = setsStorage;
        }

        public IReadOnlyProperty<SetState> CurrentSet => _setsStorage.CurrentSet;

        public string GetBackgroundUrl(string template) => _urlResolver.GetAlbumSetBackground(template);
    }
}
