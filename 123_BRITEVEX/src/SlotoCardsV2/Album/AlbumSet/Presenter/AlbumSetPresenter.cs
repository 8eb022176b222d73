/*
 * Runs the album-set screen. It loads the set view and sets up paging between sets. It attaches
 * header, cards, background and shiny wand child presenters, then shows the view as a modal whose
 * end completes the presenter. After start-up, input comes from the paginator and the gallery
 * event aggregator. Each set switch is written to the interactor and then raised as SwitchSet.
 * Subscriptions made during initialization are removed in OnDispose, and the child view context is
 * disposed there too.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Linq.Extras;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Settings;
using BRITEVEX.Viper;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Presenter;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Model;
using BRITEVEX.SlotoCardsV2.Album.Card.Model;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.View;
using BRITEVEX.SlotoCardsV2.Album.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.ResourceProvider;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.SlotoCardsV2.Album.Root.Interactor;
using BRITEVEX.SlotoCardsV2.Common.View;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using static BRITEVEX.TextResources.AppResources;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter
{
    internal class AlbumSetPresenter : PresenterBase
    {
        private readonly IAlbumSetInteractor _interactor;
        private IAlbumSetView _view;
        private readonly ISetsPaginator _setsPaginator;
        private readonly IViewContext _viewContext;
        private readonly SetState _initialSetState;
        private readonly IAlbumSetViewProvider _setViewProvider;
        private readonly IAlbumSkin _albumSkin;

        private readonly IGalleryEventAggregator _eventAggregator;

        public AlbumSetPresenter(
            IAlbumSetInteractor interactor,
            ISetsPaginator setsPaginator,
            IViewContext viewContext,
            SetState initialSetState,
            IAlbumSetViewProvider setViewProvider,
            IAlbumSkin albumSkin,
            IGalleryEventAggregator eventAggregator)
        {
            _interactor = interactor;
            _setsPaginator = setsPaginator;
            _initialSetState = initialSetState;
            _setViewProvider = setViewProvider;
            _albumSkin = albumSkin;
            _eventAggregator = eventAggregator;

            // A child context created with no cancellation token of its own; its lifetime is bound
            // to this presenter by the Dispose call in OnDispose.
            _viewContext = viewContext.CreateChild(CancellationToken.None);
        }

        protected override async Task OnInitialize()
        {
            _view = await _setViewProvider.GetSetViewAsync(cancellationToken: DisposeToken);
            // Loading the view is asynchronous, so if the presenter completed in the meantime it
            // stops here, before any view setup, subscription or modal.
            if (Completed)
            {
                return;
            }

            // View setup runs before Subscribe, so the first OnSetSwitchClicked inside
            // InitializeView is a direct call and not a paginator event.
            InitializeView();
            Subscribe();

            // Completes this presenter when the modal's task finishes; DisposeToken stops that
            // continuation if the presenter is disposed first.
            _viewContext
                .ShowModal(_view, DisposeToken)
                .Then(Complete, DisposeToken);
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
            Unsubscribe();
        }

        private void InitializeView()
        {
            var setIndex = GetIndexOfCurrentSet();
            var sets = _interactor.Sets.ToArray();
            // From here the paginator decides which set is current; the prev and next buttons are
            // handed to it so it can drive switching.
            _setsPaginator.InitializeSets(sets, setIndex, _view.PrevButton, _view.NextButton);
            // Pushes the starting set to the interactor and raises SwitchSet once, before any
            // child presenter is added.
            OnSetSwitchClicked(_setsPaginator.CurrentSet);

            AddChild<AlbumSetHeaderPresenter, IAlbumSetHeaderView, IAlbumSetRewardsView>(_view.HeaderView, _view.RewardsView);

            AddChild<AlbumSetCardsPresenter, IAlbumSetCardsView, ICardsViewTransitionAnimator>(
                _view.CardsView,
                CreateTransitionAnimator());

            AddChild<AlbumSetBgPresenter, IAlbumSetBgView>(_view.BackgroundView);
            AddChild<AlbumShinyWandIndicationPresenter, AlbumShinyWandIndicationPresenter.Parameters>(
                new AlbumShinyWandIndicationPresenter.Parameters
                {
                    IndicationsContainer = _view.ShinyWandIndicationContainer,
                    CurrentSetProvider = _interactor,
                    Location = AlbumShinyWandIndicationLocation.Set
                });
        }

        private ICardsViewTransitionAnimator CreateTransitionAnimator()
        {
            // Uses the shiny transition only when the skin supports it, and that animator also
            // gets the prev and next buttons; otherwise EmptyViewTransitionAnimator is given just
            // the cards view.
            return _albumSkin.IsShinyTransitionAnimationSupported
                ? (ICardsViewTransitionAnimator)
                new ShinyViewTransitionAnimator(_view.CardsView, _view.PrevButton, _view.NextButton)
                : new EmptyViewTransitionAnimator(_view.CardsView);
        }

        /// <summary>
        /// Returns 0 when no initial set was passed. Otherwise it matches sets by Config.Id, and
        /// First throws InvalidOperationException if no set has that id. Example: sets with ids 4,
        /// 7 and 9 and an initial id of 7 give index 1.
        /// </summary>
        private int GetIndexOfCurrentSet()
        {
            var setIndex = 0;
            if (_initialSetState != null)
            {
                var initialSet = _interactor.Sets.First(s => _initialSetState.Config.Id == s.Config.Id);
                setIndex = _interactor.Sets.IndexOf(initialSet);
            }

            return setIndex;
        }

        /// <summary>
        /// Called directly at start-up and from the paginator's SetChanged. It updates the
        /// interactor first, then raises SwitchSet with the same state.
        /// </summary>
        private void OnSetSwitchClicked(SetState state)
        {
            _interactor.SetCurrentSet(state);
            _eventAggregator.SwitchSet.Raise(state);
        }

        private void OnCloseSetRequested()
        {
            // Reached through the aggregator's CloseSet event; completing here ends the presenter
            // without waiting for the modal task.
            Complete();
        }

        #region Subscription

        private void Subscribe()
        {            
            _eventAggregator.CloseSet.Subscribe(OnCloseSetRequested);
            _setsPaginator.SetChanged += OnSetSwitchClicked;
        }

        private void Unsubscribe()
        {
            _eventAggregator.CloseSet.Unsubscribe(OnCloseSetRequested);
            _setsPaginator.SetChanged -= OnSetSwitchClicked;
        }

        #endregion
    }
}
