/*
 * Runs the hand-off from a completed gallery iteration back to the previous one. It asks the
 * interactor whether a transition is available, and if so shows a loading child and then a gallery
 * child, both bound to a context for the previous iteration. The sequence runs detached from
 * initialization and ends by completing this presenter whether the transition is skipped, cut
 * short or finished. Any exception first shows an error child and then completes.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.Album.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Root.Interactor;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.Common.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Presenter
{
    public class GalleryCompletedIterationPresenter : PresenterBase
    {
        private readonly IGalleryCompletedIterationInteractor _interactor;
        private readonly IGalleryContext _galleryContext;

        public GalleryCompletedIterationPresenter(IGalleryCompletedIterationInteractor interactor, IGalleryContext galleryContext)
        {
            _interactor = interactor;
            _galleryContext = galleryContext;
        }
        
        protected override Task OnInitialize()
        {
            // Initialization returns at once while the load sequence continues in the background,
            // and DisposeToken cancels it when the presenter is disposed.
            Observable
                .FromAsync(TryLoadAndStartPreviousIteration)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);
            
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
        
        private async Task<Unit> TryLoadAndStartPreviousIteration()
        {
            if (await _interactor.IsTransitionAvailable())
            {
                // The new context keeps the current view context but points at the previous
                // iteration, opened as if from the albums list, and both children receive it.
                var prevGalleryContext = new GalleryContext(_galleryContext.ViewContext, _interactor.AlbumId,
                    _interactor.PreviousIteration, GalleryOpenSource.AlbumsList);

                // Finishing the transition is started without awaiting and its errors are
                // swallowed, so a failure there does not stop the previous iteration from loading.
                Observable.FromAsync(_interactor.FinishTransition).Catch(_ => { }, false, DisposeToken);
            
                var loadedAndMigrated = await AddChild<GalleryLoadingPresenter>(b =>
                {
                    b.RegisterInstance(prevGalleryContext).As<IGalleryContext>();
                }).ObserveWithResult();
                
                // If view was closed, iteration was not completed
                if (Completed || !loadedAndMigrated)
                {
                    Complete();
                    return Unit.Nothing;
                }
                
                // Awaited so that this presenter completes only after the gallery child finishes.
                await AddChild<GalleryPresenter>(b =>
                {
                    var collectionInfo = _interactor.CollectionInfo;
                    b.RegisterInstance(collectionInfo).As<ICollectionInfo>();
                    b.RegisterInstance(prevGalleryContext).As<IGalleryContext>();
                }).Observe();
            }
            return Unit.Nothing;
        }
        
        private Task<Unit> OnException(Exception exception)
        {
            return AddChild<ErrorPresenter>().Observe().Then(Complete, DisposeToken);
        }
    }
}
