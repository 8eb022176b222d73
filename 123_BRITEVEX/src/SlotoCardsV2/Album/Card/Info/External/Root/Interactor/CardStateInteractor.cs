/*
 * Finds the card state to show for an album id and card id, either of which may be a shiny id. It
 * loads the shiny info first. If the album is a shiny album and the card is one of its shiny
 * cards, it loads the linked regular album and returns the linked regular card. Otherwise it loads
 * the album by the id given. A card missing from the loaded album throws ArgumentException in
 * either path.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Command;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Root.Interactor {
    class CardStateInteractor : ICardStateInteractor {
        private readonly ILoadAlbumCommand _loadAlbumCommand;
        private readonly ILoadShinyInfoCommand _loadShinyInfoCommand;

        public CardStateInteractor(ILoadAlbumCommand loadAlbumCommand, ILoadShinyInfoCommand loadShinyInfoCommand) {
            _loadAlbumCommand = loadAlbumCommand;
            _loadShinyInfoCommand = loadShinyInfoCommand;
        }

        public async Task<CardState> GetCardState(int albumId, int cardId) {
            var shinyCache = await _loadShinyInfoCommand.Execute();
            if (shinyCache.AlbumsInfo.TryGetByShinyId(albumId, out var shinyAlbumInfo)) {
                if(shinyAlbumInfo.ShinyCardsMap.TryGetByShinyId(cardId, out var cardInfo)) {
                    // Loads the regular album linked to the shiny one, using the same fixed
                    // arguments as the fallback load below.
                    var albumState = await _loadAlbumCommand.Execute(shinyAlbumInfo.RegularAlbumId, -1, false, false, false);
                    var regularCardId = cardInfo.RegularCardId;
                    if(!albumState.HasCard(regularCardId)) {
                        // The message shows the ids the caller passed, not the regular card id
                        // that was checked.
                        throw new ArgumentException($"Specified album {albumId} doesn't contain card {cardId}");
                    }
                    
                    return albumState.GetCard(regularCardId);
                }
            }

            // A shiny album whose map lacks the card id also ends up here and is loaded by its own
            // id.
            var regularAlbum = await _loadAlbumCommand.Execute(albumId, -1, false, false, false);
            if(!regularAlbum.HasCard(cardId)) {
                throw new ArgumentException($"Specified album {albumId} doesn't contain card {cardId}");
            }

            return regularAlbum.GetCard(cardId);
        }
    }
}
