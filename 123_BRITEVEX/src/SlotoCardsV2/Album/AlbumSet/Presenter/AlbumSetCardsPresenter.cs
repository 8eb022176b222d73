/*
 * Presents the card grid of the current album set. Initialization first waits for the view to
 * build its cards view and stops there if the presenter has completed in the meantime. Otherwise
 * it subscribes to card clicks, set changes and album-state updates, renders the current set, and
 * adds a trade-state child presenter that shares the same view and current-set property. Each
 * render builds view data and hands it to a transition animator. A card click opens a card info
 * child presenter and logs it to analytics.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemView;
using BRITEVEX.SlotoCardsV2.Album.Analytics;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter
{
    class AlbumSetCardsPresenter : PresenterBase
    {
        readonly IAlbumSetCardsView _view;
        readonly IAlbumSetCardsInteractor _interactor;
        readonly ICardViewDataFactory _cardViewDataFactory;
        readonly IAlbumAnalytics _analytics;
        readonly ICardsViewTransitionAnimator _transitionAnimator;
        readonly IAlbumSkin _skin;

        /// <summary>
        /// Set to true only until the first UpdateCardData call, so the animator receives true
        /// exactly once, for the first render, and false for every render after it.
        /// </summary>
        bool _initial = true;

        public AlbumSetCardsPresenter(
            IAlbumSetCardsView view,
            IAlbumSetCardsInteractor interactor,
            ICardViewDataFactory cardViewDataFactory,
            IAlbumAnalytics albumAnalytics,
            ICardsViewTransitionAnimator transitionAnimator,
            IAlbumSkin skin)
        {
            _view = view;
            _interactor = interactor;
            _cardViewDataFactory = cardViewDataFactory;
            _analytics = albumAnalytics;
            _transitionAnimator = transitionAnimator;
            _skin = skin;
        }

        protected override async Task OnInitialize()
        {
			
			await InitializeView();

			// Once the presenter is completed, no handlers, data or children are added to it.
			if (Completed)
            	return;
			
            Subscribe();
            UpdateCardData(_interactor.CurrentSet.Value);
            AddChild<AlbumSetTradeStatePresenter, IAlbumSetCardsView, IReadOnlyProperty<SetState>>(_view, _interactor.CurrentSet);
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        Task<Unit> InitializeView()
        {
            return _view.InitializeCardsView(DisposeToken);
        }

        void UpdateCardData(SetState state)
        {
            var viewData = CreateViewData(state);
            _transitionAnimator.SwitchSet(viewData, _initial, DisposeToken);
            _initial = false;
        }

        void OnCurrentSetChanged(SetState state)
        {
            UpdateCardData(state);
        }

        /// <summary>
        /// The AlbumState argument is not used; the grid is rebuilt from the current set value
        /// instead.
        /// </summary>
        void OnAlbumStateUpdated(AlbumState state)
        {
            UpdateCardData(_interactor.CurrentSet.Value);
        }

        AlbumSetCardsViewData CreateViewData(SetState state)
        {
            // Non-ace cards keep their order from state.Cards. Only the first ace card found goes
            // to the separate slot, and that slot is null when the set has none. For example, [A,
            // ace, B] gives items [A, B] plus the ace slot; a second ace card would appear in
            // neither.
            var setItemViewDatas =
            (from c in state.Cards
             where !c.IsAceCard
             select CreateSetItemViewData(c)).ToList();
             var aceCardState = state.Cards.FirstOrDefault(c => c.IsAceCard);
            var aceCardViewData = aceCardState != null
                    ? CreateSetItemViewData(aceCardState)
                    : null;
            return new AlbumSetCardsViewData(setItemViewDatas, aceCardViewData);
        }

        AlbumSetItemViewData CreateSetItemViewData(CardState cardState)
        {
            // The possible-shiny hint is shown only when the skin enables that indication and the
            // card state flags a possible shiny version.
            var isPossibleShinyCard = _skin.IsPossibleShinyCardIndicationEnabled && cardState.PossibleShinyVersion;
            return new AlbumSetItemViewData(
                _cardViewDataFactory.CreateIndicatedViewData(cardState, CardAnimationType.Full, true,
                    BingoCardIndicationType.None,
                    CardViewType.Small, false, isPossibleShinyCard),
                cardState.Config.IsTradable
            );
        }
        void Subscribe()
        {
            _view.CardClicked += OnCardClicked;
            _interactor.CurrentSet.ValueChanged += OnCurrentSetChanged;
            _interactor.AlbumState.StateUpdated += OnAlbumStateUpdated;
        }

        void Unsubscribe()
        {
            _view.CardClicked -= OnCardClicked;
            _interactor.CurrentSet.ValueChanged -= OnCurrentSetChanged;
            _interactor.AlbumState.StateUpdated -= OnAlbumStateUpdated;
        }

        void OnCardClicked(int cardId)
        {
            // At most one card info child is open at a time, so clicks made while it is open are
            // ignored.
            if (HasChild<CardInfoPresenter>())
                return;

            // A clicked id that is not in the current set's cards is ignored.
            var cardState = _interactor.CurrentSet.Value.Cards.FirstOrDefault(c => c.Id == cardId);
            if (cardState == null)
                return;

            // The card state is registered in the child's container as CardState, so the info
            // presenter can resolve it.
            AddChild<CardInfoPresenter>(c => c.RegisterInstance(cardState).As<CardState>());
            // Analytics is logged only after a child has actually been added.
            LogCardInfoOpened(cardId);
        }

        void LogCardInfoOpened(int cardId)
        {
            _analytics.CardInfoClicked(cardId);
        }
    }
}
