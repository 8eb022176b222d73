/*
 * Gathers what the shiny challenge flow needs after cards are received: the affected cards and the
 * shiny album info. Initialize starts both loads at once and stores each result in a field as it
 * arrives; the returned task finishes when both are stored. The getters read those fields and
 * throw while they are unset, so Initialize must complete first. GetRegularAlbumId maps the album
 * of the first shiny challenge card to its regular album through the loaded shiny info.
 * IsAlbumArchived passes straight through to the archived-albums provider.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Archive.Provider;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Command;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using SF.Common;
using DynamicConfig;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.ShinyChallenge.Interactor
{
    internal class ShinyChallengeInteractor : IShinyChallengeInteractor
    {
        private readonly IAffectedCardsLoader _affectedCardsLoader;
        private readonly ILoadShinyInfoCommand _loadShinyInfoCommand;
        private readonly IArchivedAlbumsProvider _archivedAlbumsProvider;
        private readonly IDynamicConfig _dynamicConfig;

        /// <summary>
        /// Both fields stay null until the loads started by Initialize finish, and the getters
        /// treat null as not initialized.
        /// </summary>
        private CardState[] _affectedCards = null;
        private ShinyInfo _shinyInfo = null;

        public ShinyChallengeInteractor(
            IAffectedCardsLoader affectedCardsLoader,
            ILoadShinyInfoCommand loadShinyInfoCommand,
            IArchivedAlbumsProvider archivedAlbumsProvider,
            IDynamicConfig dynamicConfig)
        {
            _affectedCardsLoader = affectedCardsLoader;
            _loadShinyInfoCommand = loadShinyInfoCommand;
            _archivedAlbumsProvider = archivedAlbumsProvider;
            _dynamicConfig = dynamicConfig;
        }

        public bool IsShinyCollectionSupported(CardsReceivedEventArgs cardsReceivedEventArgs)
        {
            // Example: affected albums {3, 5} give a max of 5. With the config value 7 the result
            // is true; with 4 it is false. A max of 0 or less is never supported.
            int max = cardsReceivedEventArgs.AffectedAlbums.Max();
            int maxSupportedAlbumId = -1;
            _dynamicConfig.TryGet("collectibles:max_supported_album_with_shiny_collection", out maxSupportedAlbumId);
            return max > 0 && max <= maxSupportedAlbumId;
        }

        public Task<Unit> Initialize(CardsReceivedEventArgs cardsReceivedEventArgs, CancellationToken stopToken)
        {
            // Both loads start before either is awaited, so they run concurrently. Then stores
            // each result and is given stopToken.
            Task<Unit> affectedCardsInited =
                _affectedCardsLoader.GetAffectedCards(cardsReceivedEventArgs).Then(InitCards, stopToken);
            Task<Unit> shinyInfoInited = _loadShinyInfoCommand.Execute().Then(SaveShinyInfo, stopToken);

            // The result is reduced to Unit because the data lives in the fields, not in the
            // returned value.
            return Task.WhenAll(affectedCardsInited, shinyInfoInited)
                .Then(x => Unit.Nothing, stopToken);
        }

        public int GetRegularAlbumId()
        {
            // This getter needs both fields, unlike the others, because the shiny info is used for
            // the lookup below.
            if (_affectedCards == null || _shinyInfo == null)
            {
                throw new ArgumentNullException("ShinyChallengeInteractor not initialized.");
            }

            int shinyAlbumId = GetShinyAlbumId();

            ShinyAlbumInfo shinyAlbumInfo;
            // When the lookup yields no info for this shiny id, the null is turned into an
            // exception below rather than returning a default id.
            _shinyInfo.AlbumsInfo.TryGetByShinyId(shinyAlbumId, out shinyAlbumInfo);

            if (shinyAlbumInfo == null)
            {
                throw new Exception($"Missing {nameof(shinyAlbumInfo)} for {shinyAlbumId} Shiny album.");
            }

            return shinyAlbumInfo.RegularAlbumId;
        }

        public int GetShinyAlbumId()
        {
            if (_affectedCards == null)
            {
                throw new ArgumentNullException("ShinyChallengeInteractor not initialized.");
            }

            return GetShinyAlbumId(_affectedCards);
        }

        public int GetNewShinyCardsAmount()
        {
            if (_affectedCards == null)
            {
                throw new ArgumentNullException("ShinyChallengeInteractor not initialized.");
            }
            
            return CalculateNewShinyCardsAmount(_affectedCards);
        }

        public Task<bool> IsAlbumArchived(int regularAlbumId, CancellationToken cancellationToken)
        {
            return _archivedAlbumsProvider.IsAlbumArchived(regularAlbumId, cancellationToken);
        }

        private void InitCards(System.Collections.Generic.IEnumerable<CardState> affectedCards)
        {
            // Reuses the sequence when it already is an array, and otherwise copies it once, so
            // later counts and searches don't enumerate the loader's result again.
            _affectedCards = affectedCards as CardState[] ?? affectedCards.ToArray();
        }

        private static int CalculateNewShinyCardsAmount(CardState[] affectedCards)
        {
            if (affectedCards == null || !affectedCards.Any())
            {
                return 0;
            }

            // Counts cards that are both of the shiny challenge type and new. For example, three
            // affected cards, two of them shiny and one of those new, give 1.
            return affectedCards.Count(x => x.Config.Type == SlotoCardType.TypeShinyChallenge && x.IsNew);
        }

        private static int GetShinyAlbumId(CardState[] affectedCards)
        {
            // Takes the album id of the first shiny challenge card; with no such card the result
            // is 0.
            return affectedCards
                .FirstOrDefault(x => x.Config.Type == SlotoCardType.TypeShinyChallenge)
                ?.Config.AlbumId ?? 0;
        }
        
        private void SaveShinyInfo(ShinyInfo shinyInfo)
        {
            _shinyInfo = shinyInfo;
        }
    }
}
