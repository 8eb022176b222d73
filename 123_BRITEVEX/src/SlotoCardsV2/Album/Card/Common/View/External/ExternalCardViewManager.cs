/*
 * Lets code outside the album show cards by id. Initialize loads the given albums through
 * ILoadAlbumCommand, keeps their AlbumState objects in a list, and then requests the card asset
 * bundle. The Setup methods look a card id up in those stored albums and build view data from its
 * CardState and an ExternalCardAvailability choice. They then push that data into a view made by
 * the matching Create method. Initialize must finish before any Setup call can find a card,
 * because the list starts empty, and Dispose cancels the token that the loading chain runs under.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.Viper.Extensions;
using SF.Common;
using System.Threading;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View.External
{
    internal class ExternalCardViewManager : IExternalCardViewManager, IDisposable
    {
        private readonly ILoadAlbumCommand _loadAlbumCommand;
        private readonly ICardViewDataFactory _cardViewDataFactory;
        private readonly IRemoteAssetsHandler _assetsManager;
        private readonly ICardsViewFactory _cardsViewFactory;
        /// <summary>
        /// Filled only by LoadAlbums, and only when every album load completed. Nothing clears it.
        /// </summary>
        private readonly List<AlbumState> _albumStates;
        /// <summary>
        /// Dispose cancels and then disposes this source. After that, reading DisposeToken throws
        /// ObjectDisposedException, so Initialize must not be called on a disposed manager.
        /// </summary>
        private readonly CancellationTokenSource _cts;

        public ExternalCardViewManager(ILoadAlbumCommand loadAlbumCommand, ICardViewDataFactory cardViewDataFactory, IRemoteAssetsHandler assetsManager,
            ICardsViewFactory cardsViewFactory)
        {
            _albumStates = new List<AlbumState>();
            _loadAlbumCommand = loadAlbumCommand;
            _cardViewDataFactory = cardViewDataFactory;
            _assetsManager = assetsManager;
            _cardsViewFactory = cardsViewFactory;
            _cts = new CancellationTokenSource();
        }

        private CancellationToken DisposeToken => _cts.Token;

        public void Dispose()
        {
            _cts.Cancel();
            _cts.Dispose();
        }

        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("ExternalCardViewManager");

        /// <summary>
        /// LoadAlbums runs first, and its bool result is handed to LoadResources; both stages run
        /// under DisposeToken. The Catch stage is given false and DisposeToken along with a handler
        /// that ignores the exception it receives.
        /// </summary>
        public async Task<bool> Initialize(int[] affectedAlbums)
        {
            return await Observable.FromAsync(() => LoadAlbums(affectedAlbums))
                .Then(LoadResources, DisposeToken)
                .Catch(e =>
                {
                    return;
                }, false, DisposeToken);
        }

        public IExternalCardView CreateCardView()
        {
            return _cardsViewFactory.CreateExternalCardView();
        }

        /// <summary>
        /// The view must be an ExternalCardView, such as one from CreateCardView; any other type is
        /// logged and ignored. If no loaded album holds cardId, the warning lists the distinct
        /// loaded album ids and the view is left unchanged. When several albums hold the card, the
        /// first one in load order is used.
        /// </summary>
        public void SetupCardView(IExternalCardView view, int cardId, ExternalCardAvailability availability = ExternalCardAvailability.None, bool ignoreShiny = false)
        {
            var externalCardView = view as ExternalCardView;
            if (externalCardView == null)
            {
                Log.Warn($"Not compatible type '{view.GetType()}' of argument '{nameof(view)}'");
                return;
            }

            AlbumState state = _albumStates.FirstOrDefault(a => a.HasCard(cardId));
            if (state == null)
            {
                string missingCardAlbums = string.Join(", ", _albumStates.Select(x => x.Id).Distinct().Select(p => p));
                Log.Warn($"Missing card {cardId} in albums {missingCardAlbums}");
                return;
            }

            CardState cardState = state.GetCard(cardId);
            CardViewData cardViewData = CreateCardViewData(cardState, availability, ignoreShiny);
            externalCardView.SetData(cardViewData);
        }

        public IExternalCardView CreateIndicatedCardView()
        {
            return _cardsViewFactory.CreateExternalIndicatedCardView();
        }

        /// <summary>
        /// Uses the same lookup as SetupCardView, but the view must be an
        /// ExternalIndicatedCardView, and it receives the card data plus an indication overlay.
        /// </summary>
        public void SetupIndicatedCardView(IExternalCardView view, int cardId, ExternalCardAvailability availability = ExternalCardAvailability.None, bool ignoreShiny = false)
        {
            var externalIndicatedCardView = view as ExternalIndicatedCardView;
            if (externalIndicatedCardView == null)
            {
                Log.Warn($"Not compatible type '{view.GetType()}' of argument '{nameof(view)}'");
                return;
            }

            AlbumState state = _albumStates.FirstOrDefault(a => a.HasCard(cardId));
            if (state == null)
            {
                string missingCardAlbums = string.Join(", ", _albumStates.Select(x => x.Id).Distinct().Select(p => p));
                Log.Warn($"Missing card {cardId} in albums {missingCardAlbums}");
                return;
            }

            CardState cardState = state.GetCard(cardId);
            IndicatedCardViewData cardViewData = CreateIndicatedCardViewData(cardState, availability, ignoreShiny);
            externalIndicatedCardView.SetData(cardViewData);
        }

        /// <summary>
        /// All albums are requested at once and awaited together. A faulted or cancelled load makes
        /// the await rethrow, so the list only grows when every task ran to completion, and results
        /// are added in the order of affectedAlbums. An empty array adds nothing and returns true.
        /// </summary>
        private async Task<bool> LoadAlbums(int[] affectedAlbums)
        {
            Task<AlbumState>[] albumStateTasks = affectedAlbums
                .Select(id => _loadAlbumCommand.Execute(id)).ToArray();

            await Task.WhenAll(albumStateTasks);

            if (albumStateTasks.Any(loadTask => loadTask.Status != TaskStatus.RanToCompletion))
            {
                return false;
            }


            foreach (Task<AlbumState> task in albumStateTasks)
            {
                AlbumState albumState = task.Result;
                _albumStates.Add(albumState);
            }

            return true;
        }

        /// <summary>
        /// The asset request is skipped when the albums failed to load, so a false result from
        /// LoadAlbums stays false.
        /// </summary>
        private async Task<bool> LoadResources(bool albumsLoaded)
        {
            if (!albumsLoaded)
            {
                return false;
            }

            return await _assetsManager.RequestAndWait("slotocardsv2_card");
        }

        /// <summary>
        /// With None, CreateViewData is called with Brief animation and two false arguments, and
        /// ignoreShiny is not passed on. Every other choice goes through
        /// CreateViewDataWithAvailability; for example, AlwaysClosed gives animation None and
        /// availability Closed.
        /// </summary>
        private CardViewData CreateCardViewData(CardState state, ExternalCardAvailability externalAvailability, bool ignoreShiny = false)
        {
            CardAnimationType animationType = GetAnimationType(externalAvailability);
            CardAvailability availability = GetAvailability(externalAvailability);

            if (externalAvailability == ExternalCardAvailability.None)
            {
                return _cardViewDataFactory.CreateViewData(state, animationType, CardViewType.Small, false, false);
            }

            return _cardViewDataFactory.CreateViewDataWithAvailability(state, animationType, availability, CardViewType.Small, ignoreShiny);
        }

        private IndicatedCardViewData CreateIndicatedCardViewData(CardState state, ExternalCardAvailability externalAvailability, bool ignoreShiny = false)
        {
            CardViewData cardViewData = CreateCardViewData(state, externalAvailability, ignoreShiny);
            // A card counts as limited when its own config or its shiny version's config is marked
            // limited, unless ignoreShiny is set. For example, a non-limited card whose shiny
            // version is limited gives true, and false once ignoreShiny is true.
            bool limited = !ignoreShiny && ((state.HasShinyVersion && state.ShinyVersionInfo.ShinyCardState.Config.IsLimited) ||
                                            state.Config.IsLimited);
            // Apart from the card id and the limited flag, every other argument is false, empty or
            // None.
            CardIndicationViewData indicationViewData = new CardIndicationViewData(state.Id, false, string.Empty, false, BingoCardIndicationType.None,
                false, limited, false, false);

            return new IndicatedCardViewData(cardViewData, indicationViewData);
        }

        /// <summary>
        /// Only AlwaysOpen and AlwaysClosed suppress the animation. IgnoreClosed, None and any
        /// other value give Brief.
        /// </summary>
        private CardAnimationType GetAnimationType(ExternalCardAvailability availability)
        {
            switch (availability)
            {
                case ExternalCardAvailability.IgnoreClosed:
                    return CardAnimationType.Brief;

                case ExternalCardAvailability.AlwaysOpen:
                    return CardAnimationType.None;

                case ExternalCardAvailability.
                    AlwaysClosed:
                    return CardAnimationType.None;

                default:
                    return CardAnimationType.Brief;
            }
        }

        /// <summary>
        /// IgnoreClosed and AlwaysOpen give Open, and None, AlwaysClosed and any other value give
        /// Closed. With None, CreateCardViewData does not pass this result on.
        /// </summary>
        private CardAvailability GetAvailability(ExternalCardAvailability availability)
        {
            switch (availability)
            {
                case ExternalCardAvailability.IgnoreClosed:
                    return CardAvailability.Open;

                case ExternalCardAvailability.AlwaysOpen:
                    return CardAvailability.Open;

                default:
                    return CardAvailability.Closed;
            }
        }
    }
}
