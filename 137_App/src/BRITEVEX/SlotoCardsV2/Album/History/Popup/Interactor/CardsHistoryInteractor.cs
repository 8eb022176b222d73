/*
 * Builds the history popup's state in one async pass. It fetches the server's history answer, then
 * the unseen-cards state, then loads every album the answer names in parallel. All of this, with
 * the stored trigger texts, goes to the state builder. Only after the state is built, and only
 * when the history has entries, is the newest timestamp sent back to the service as the last one
 * seen.
 */
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.History.Command;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Service;
using BRITEVEX.SlotoCardsV2.Album.History.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor
{
    /// <summary>
    /// The history popup's data: the cards history from the server with the albums it names loaded, the unseen count, and
    /// the trigger texts loaded before; once shown, the newest card's time is written as the last one seen.
    /// </summary>
    internal class CardsHistoryInteractor : ICardsHistoryInteractor
    {
        private readonly ICardsHistoryService _service;
        private readonly IGetNewCardsStateCommand _getNewCardsStateCommand;
        private readonly ILoadAlbumCommand _loadAlbumCommand;
        private readonly ICardsHistoryStateBuilder _stateBuilder;
        private readonly ICardsHistoryTextsStorage _textsStorage;
        private readonly ICardsHistoryUrlResolver _urlResolver;

        public CardsHistoryInteractor(ICardsHistoryService service, IGetNewCardsStateCommand getNewCardsStateCommand,
            ILoadAlbumCommand loadAlbumCommand, ICardsHistoryStateBuilder stateBuilder, ICardsHistoryTextsStorage textsStorage,
            ICardsHistoryUrlResolver urlResolver)
        {
            _service = service;
            _getNewCardsStateCommand = getNewCardsStateCommand;
            _loadAlbumCommand = loadAlbumCommand;
            _stateBuilder = stateBuilder;
            _textsStorage = textsStorage;
            _urlResolver = urlResolver;
        }

        public string GetBacksroundUrl() => _urlResolver.GetBacksroundUrl();

        public async Task<CardsHistoryState> GetAlbumHistoryState()
        {
            var dto = await _service.GetAlbumHistoryState();
            var recentCards = await _getNewCardsStateCommand.Execute();
            // Task.WhenAll runs every album load at once and keeps the results in the order of
            // affectedAlbums; if any load throws, the exception surfaces here and no seen date is
            // written.
            var albums = await Task.WhenAll(dto.affectedAlbums.Select(albumId => _loadAlbumCommand.Execute(albumId)));
            // Albums that loaded as null are dropped, and all remaining albums' cards are
            // flattened into one sequence; the builder keeps the first card of each id.
            var state = _stateBuilder.Build(recentCards, dto, albums.Where(album => album != null).SelectMany(album => album.Cards),
                _textsStorage.TriggerTexts);

            // Example: timestamps 1000, 3000 and 2000 send "3000"; the invariant culture keeps the
            // number free of locale separators. An empty or null history writes nothing.
            if (dto.history != null && dto.history.Length > 0)
                await _service.UpdateHistoryCardsDate(dto.history.Max(item => item.timestamp).ToString(CultureInfo.InvariantCulture));
            return state;
        }
    }
}
