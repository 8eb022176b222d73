/*
 * Runs the gallery body. On initialize it subscribes to the aggregator's CloseGallery and OpenSet
 * events, then adds the onboarding tutorial presenter and after it the album presenter. Any
 * failure in that chain goes to an error presenter, which completes this presenter. Opening a set
 * adds at most one AlbumSetPresenter and raises SetInitialized once that presenter has
 * initialized. Closing the gallery raises CloseSet and completes this presenter; OnDispose removes
 * both subscriptions.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Album.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Root.Interactor;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Presenter
{
    internal class GalleryPresenter : PresenterBase
    {
        private readonly Interactor.IGalleryEventAggregator _eventAggregator;
        public GalleryPresenter(Interactor.IGalleryEventAggregator eventAggregator) { _eventAggregator = eventAggregator; }

        protected override Task OnInitialize()
        {
            // Subscribing before any child is added means an OpenSet or CloseGallery raised once
            // the children start is already handled here.
            Subscribe();

            Observable
                .FromAsync(AddOnboardingTutorial)
                .Then(OpenAlbum, DisposeToken)
                .Catch<Unit>(OnException, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose() { Unsubscribe(); }

        private Task<Unit> AddOnboardingTutorial()
        {
            AddChild<OnboardingRootPresenter>();
            return Task.FromResult(Unit.Nothing);
        }

        private Task<Unit> OpenAlbum()
        {
            AddChild<AlbumPresenter>();
            return Task.FromResult(Unit.Nothing);
        }

        private void OnOpenAlbumSetEvent(SetState setState)
        {
            // While a set presenter is open, any further OpenSet is ignored and the SetState it
            // carries is dropped.
            if (HasChild<AlbumSetPresenter>())
                return;

            AddChild<AlbumSetPresenter, SetState>(setState)
                .ObserveInitialize()
                .Then(OnSetInitialized, DisposeToken);
        }

        private void OnSetInitialized() { _eventAggregator.SetInitialized.Raise(); }

        private void OnCloseGalleryEvent()
        {
            // CloseSet is raised before Complete, so its subscribers run while this presenter has
            // not yet completed.
            _eventAggregator.CloseSet.Raise();
            Complete();
        }

        private void Subscribe()
        {
            _eventAggregator.CloseGallery.Subscribe(OnCloseGalleryEvent);
            _eventAggregator.OpenSet.Subscribe(OnOpenAlbumSetEvent);
        }

        private void Unsubscribe()
        {
            _eventAggregator.CloseGallery.Unsubscribe(OnCloseGalleryEvent);
            _eventAggregator.OpenSet.Unsubscribe(OnOpenAlbumSetEvent);
        }

        /// <summary>
        /// The exception itself is not used; the error presenter is shown, and this presenter
        /// completes once it finishes.
        /// </summary>
        private Task<Unit> OnException(Exception exception) { return AddChild<ErrorPresenter>().Observe().Then(Complete, DisposeToken); }
    }
}
