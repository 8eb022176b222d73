/*
 * Drives the opening of the album screen. It shows an overlay, loads the album view and
 * initialises the interactor, then attaches child presenters for the header, sets, menu, info,
 * background, mini-game restore and sound. After that it shows the view modally and publishes a
 * gallery-opened event. The Completed checks after each await stop the sequence if the presenter
 * finished in the meantime. The open source in IGalleryContext changes the flow: archive opens
 * skip the menu, while completion-animation opens skip the entering animation and the analytics
 * and play completion animations instead. Any failure hides the overlay and hands control to an
 * error presenter.
 */
using Autofac;
using EventBus;
using SF.Common.View;
using Monosyne;
using SF.Common.UI;
using Monosyne.Scene.V3;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Album.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.Album.Analytics;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Root.Interactor;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.Contracts;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication.Model;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Viper.Extensions.Lifetime;
using BRITEVEX.Viper.Extensions.ViewProvider;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Presenter
{
    internal class AlbumPresenter : PresenterBase
    {
        private readonly IAlbumInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly IGalleryEventAggregator _eventAggregator;
        private readonly IGalleryContext _galleryContext;
        private readonly IAlbumAnalytics _analytics;
        private readonly IAlbumViewProvider _viewProvider;
        private readonly IEventBusService _eventBusService;
        private readonly IOverlay _overlay;
        private readonly ISlotoCardsPopupEventAggregator _popupEventAggregator;

        /// <summary>
        /// Assigned in Initialize once the view provider has finished loading the view.
        /// </summary>
        private IAlbumView _view;

        public AlbumPresenter(
            IAlbumInteractor interactor,
            IViewContext viewContext,
            IGalleryEventAggregator eventAggregator,
            IGalleryContext galleryContext,
            IAlbumAnalytics albumAnalytics,
            IAlbumViewProvider viewProvider,
            IEventBusService eventBusService,
            IOverlay overlay,
            ISlotoCardsPopupEventAggregator popupEventAggregator)
        {
            _interactor = interactor;
            _viewProvider = viewProvider;
            _eventBusService = eventBusService;
            _viewContext = viewContext;
            _eventAggregator = eventAggregator;
            _galleryContext = galleryContext;
            _analytics = albumAnalytics;
            _overlay = overlay;
            _popupEventAggregator = popupEventAggregator;
        }

        protected override Task OnInitialize()
        {
            Subscribe();

            // Initialize starts here but is not awaited, so OnInitialize completes at once. The
            // popup-open event follows a successful run, any exception goes to OnError, and both
            // continuations are tied to DisposeToken.
            Initialize()
                .Then(RaisePopupOpenEvent, DisposeToken)
                .Catch(OnError, DisposeToken);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends the on-screen rect and scale of a set item to the set-indication and set-icon
        /// onboarding steps, keyed by step data type, together with the album popup-open event. It
        /// reads the sets view, so it must run after Initialize.
        /// </summary>
        private Task<Unit> RaisePopupOpenEvent()
        {
            var setIndicationRect = _view.SetsView.GetSetItemRect();
            var setIndicationScale = _view.SetsView.GetSetItemScale();
            
            var setIndicationData = new SetIndicationStepData(setIndicationRect, setIndicationScale);
            var setIconData = new SetIconStepData(setIndicationRect, setIndicationScale);
            
            var additionalData = new Dictionary<Type, ISlotoCardsPopupAdditionalData>
            {
                {typeof(SetIndicationStepData), setIndicationData},
                {typeof(SetIconStepData), setIconData},
            };
            
            _popupEventAggregator.PopupOpen.Raise(new SlotoCardsPopupEventData(SlotoCardsPopupType.Album, additionalData));

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose() =>
            UnSubscribe();

        private async Task<Unit> Initialize()
        {
            // The overlay covers view loading and interactor initialisation. Every exit below
            // hides it again, including the early return and OnError.
            _overlay.ShowOverlay();
            
            _view = await _viewProvider.GetSetViewAsync(null, DisposeToken);

            if (Completed)
            {
                _overlay.HideOverlay();
                return Unit.Nothing;
            }

            await _interactor.Initialize();

            _overlay.HideOverlay();

            if (Completed)
                return Unit.Nothing;

            // Logged after interactor initialisation because the album id and iteration come from
            // the interactor.
            LogAlbumOpened(_interactor.AlbumId, _interactor.Iteration, _galleryContext.Source);

            // The header, sets, optional menu and info initialise in parallel, and the background
            // starts only after all of them finish.
            var tasks = new List<Task>
            {
                InitializeHeader(),
                AddChild<AlbumSetsPresenter, IAlbumSetsView>(_view.SetsView)
                    .ObserveInitialize()
            };

            if (_galleryContext.Source != GalleryOpenSource.Archive)
            {
                tasks.Add(AddChild<AlbumMenuPresenter, IAlbumMenuView>(_view.MenuView).ObserveInitialize());
            }

            tasks.Add(AddChild<AlbumInfoPresenter, IAlbumInfoView>(_view.InfoView).ObserveInitialize());

            await Task.WhenAll(tasks);

            if (Completed)
                return Unit.Nothing;

            await AddChild<AlbumBgPresenter, IAlbumBgView>(_view.BackgroundView)
                .ObserveInitialize();

            if (Completed)
                return Unit.Nothing;

            if (_galleryContext.Source != GalleryOpenSource.AlbumCompletionAnimation)
            {
                _view.PlayEnteringAnimation();
            }

            var restoringMiniGameParameters = new Indications.ShinyChallenge.Presenter.AlbumRestoringMiniGamePresenter.Parameters(_interactor.AlbumId);

            // The restoring mini-game child is awaited through Observe before the sound child and
            // the modal are set up.
            await AddChild<Indications.ShinyChallenge.Presenter.AlbumRestoringMiniGamePresenter, Indications.ShinyChallenge.Presenter.AlbumRestoringMiniGamePresenter.Parameters>(restoringMiniGameParameters)
                .Observe();

            if (Completed)
                return Unit.Nothing;

            AddChild<BackgroundSound.Presenter.AlbumBackgroundSoundPresenter>();

            // ShowModal is not awaited; the gallery-close event is raised when the modal task
            // finishes, while this sequence carries on.
            _viewContext.ShowModal(_view, DisposeToken)
                .Then(_ => { _eventAggregator.CloseGallery.Raise(); }, DisposeToken);

            // For completion-animation opens, the album animation plays first, then the menu
            // animation, and then the gallery is closed.
            if (_galleryContext.Source == GalleryOpenSource.AlbumCompletionAnimation)
            {
                await _view.PlayAlbumCompletionAnimation()
                    .Then(_view.MenuView.PlayAlbumCompletionAnimation, DisposeToken)
                    .Then(_ => { _eventAggregator.CloseGallery.Raise(); }, DisposeToken);
            }

            if (Completed)
                return Unit.Nothing;

            await OnSlotoCardsGalleryOpened();

            return Unit.Nothing;
        }

        private async Task OnSlotoCardsGalleryOpened()
        {
            // The child view context exists and stays locked only while its id is published; the
            // lock is released at the end of the using block.
            using (var albumContext = await _viewContext.CreateChild(DisposeToken).Lock(DisposeToken))
            {
                var data = new GalleryOpenedData()
                {
                    ChildContextId = albumContext.Id
                };

                _eventBusService.SerializeAndPublish("BRITEVEX.SlotoCardsV2", "GalleryOpened", data);
            }
        }

        /// <summary>
        /// The header stays hidden while the starter-kit loading child reports whether onboarding
        /// is active. Then either the starter kit or the header presenter is attached, never both,
        /// and neither is awaited.
        /// </summary>
        private async Task<Unit> InitializeHeader()
        {
            _view.HeaderView.SetActive(false);

            var isOnboardingActive = await AddChild<StarterKit.Presenter.AlbumStarterKitLoadingPresenter>()
                .ObserveWithResult();

            if (Completed)
                return Unit.Nothing;

            if (isOnboardingActive)
            {
                AddChild<StarterKit.Presenter.AlbumStarterKitPresenter, IAlbumStarterKitView>(_view.StarterKitView);
            }
            else
            {
                AddChild<AlbumHeaderPresenter, IAlbumHeaderView>(_view.HeaderView);
            }

            return Unit.Nothing;
        }

        private void LogAlbumOpened(int albumId, int iteration, GalleryOpenSource source)
        {
            // Completion-animation opens are not recorded as album openings.
            if (source == GalleryOpenSource.AlbumCompletionAnimation)
                return;

            _analytics.AlbumOpened(albumId, iteration, source);
        }

        private void Subscribe() =>
            _interactor.CloseAlbum += ForceClose;

        private void UnSubscribe() =>
            _interactor.CloseAlbum -= ForceClose;

        private void ForceClose()
        {
            // Does nothing once the presenter has completed, so a late CloseAlbum signal does not
            // close the view again.
            if (!Completed)
            {
                _view.DoClose(Unit.Nothing);
            }
        }

        private Task<Unit> OnError(Exception ex)
        {
            // Hides the overlay in case the failure happened while it was showing, then completes
            // this presenter after the error presenter finishes.
            _overlay.HideOverlay();

            return AddChild<ErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
