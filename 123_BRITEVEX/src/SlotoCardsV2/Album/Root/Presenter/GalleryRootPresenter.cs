/*
 * Top of the gallery presentation. It first locks the given view context to get a child context,
 * then runs, each awaited before the next, the start tutorial, the start games, the
 * previous-iteration flow and the main gallery. Every child gets the locked child context
 * registered in its scope. The gallery and completed-iteration presenters also get the current
 * collection info and the album skin for its album id. An exception from any step shows an error
 * presenter and completes the root, and the child context is disposed with the root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinProvider;
using BRITEVEX.SlotoCardsV2.API.Gallery;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Presenter
{
    public class GalleryRootPresenter : PresenterBase
    {
        private readonly SF.Common.UI.IViewContext _viewContext;
        private readonly Interactor.IGalleryRootInteractor _interactor;
        private readonly IAlbumSkinBuilderProvider _albumSkinBuilderProvider;
        private readonly IGalleryContext _galleryContext;
        private readonly IReadOnlyCollection<GalleryOpenSource> _showTutorialSources;
        /// <summary>
        /// Set when WaitForViewContext finishes and null before that, which is why OnDispose checks
        /// it.
        /// </summary>
        private SF.Common.UI.IViewContext _childViewContext;

        /// <summary>
        /// No opening source is listed for the start tutorial, so it is not shown.
        /// </summary>
        public GalleryRootPresenter(SF.Common.UI.IViewContext viewContext, Interactor.IGalleryRootInteractor interactor,
            IAlbumSkinBuilderProvider albumSkinBuilderProvider, IGalleryContext galleryContext)
        {
            _viewContext = viewContext;
            _interactor = interactor;
            _albumSkinBuilderProvider = albumSkinBuilderProvider;
            _galleryContext = galleryContext;
            _showTutorialSources = new GalleryOpenSource[0];
        }

        protected override Task OnInitialize()
        {
            Observable
                .FromAsync(WaitForViewContext)
                .Then(PlayGalleryStartTutorial, DisposeToken)
                .Then(PlayGalleryStartGames, DisposeToken)
                .Then(TryLoadAndStartPreviousIteration, DisposeToken)
                .Then(LoadAndStartGalleryOrigin, DisposeToken)
                .Catch<Unit>(OnException, DisposeToken);
            return Core.Utils.TaskUtils.CompletedTask;
        }

        protected override void OnDispose() { _childViewContext?.Dispose(); }

        private async Task<SF.Common.UI.IViewContext> WaitForViewContext()
        {
            // Every later step registers this child context, so no child starts until the lock has
            // been obtained.
            _childViewContext = await _viewContext.Lock(DisposeToken);
            return _childViewContext;
        }

        private async Task<Unit> TryLoadAndStartPreviousIteration()
        {
            // The loading presenter runs with only the child view context, without the collection
            // info or the skin registration.
            var result = await AddChild<Loading.Presenter.GalleryLoadingPresenter>(CustomViewContextConfiguration).ObserveWithResult();

            /*
             * Если игрок закрыл колоду до закрытия презентера
             * Или не смогли догрузить колоду с прошлой итерацией
             */
            if (Completed || !result)
            {
                // Completing here makes LoadAndStartGalleryOrigin skip adding the gallery
                // presenter to the completed root.
                Complete();
                return Unit.Nothing;
            }

            /*
             * Показываем колоду с прошлой итерацией
             */
            await AddChild<GalleryCompletedIterationPresenter>(GalleryConfiguration).Observe();
            return Unit.Nothing;
        }

        private async Task<Unit> LoadAndStartGalleryOrigin()
        {
            // Skips the gallery when the root was already completed, for example by
            // TryLoadAndStartPreviousIteration.
            if (Completed)
                return Unit.Nothing;

            // The root completes when the gallery presenter finishes, which ends the whole
            // presentation.
            await AddChild<GalleryPresenter>(GalleryConfiguration)
                .Observe()
                .Then(Complete, DisposeToken);
            return Unit.Nothing;
        }

        private async Task<Unit> PlayGalleryStartTutorial(SF.Common.UI.IViewContext viewContext)
        {
            if (_showTutorialSources.Contains(_galleryContext.Source))
                await AddChild<GalleryStartTutorialPresenter>(CustomViewContextConfiguration).Observe();
            return Unit.Nothing;
        }

        private async Task<Unit> PlayGalleryStartGames()
        {
            // Only a MainMenu opening plays the start games; other sources go straight on to
            // loading.
            if (_galleryContext.Source == GalleryOpenSource.MainMenu)
                await AddChild<GalleryStartGamesPresenter>(CustomViewContextConfiguration).Observe();

            return Unit.Nothing;
        }

        /// <summary>
        /// ExternallyOwned stops a child's container from disposing the shared child context; the
        /// root disposes it itself in OnDispose.
        /// </summary>
        private void CustomViewContextConfiguration(ContainerBuilder builder) { builder.RegisterInstance(_childViewContext).As<SF.Common.UI.IViewContext>().ExternallyOwned(); }

        private void GalleryConfiguration(ContainerBuilder builder)
        {
            // The collection info is read when each child's scope is configured, so the
            // completed-iteration presenter and the later gallery presenter each get the value
            // current at their own start.
            var collectionInfo = _interactor.GetCollectionInfo();

            builder.RegisterInstance(collectionInfo).As<ICollectionInfo>();
            builder.RegisterInstance(_childViewContext).As<SF.Common.UI.IViewContext>().ExternallyOwned();
            // The skin is picked by the album id as a string, so album 12 uses "12";
            // typeof(GalleryPresenter) is passed for both children that use this configuration.
            _albumSkinBuilderProvider.GetSkinBuilder(collectionInfo.AlbumId.ToString()).Register(builder, typeof(GalleryPresenter));
        }

        private Task<Unit> OnException(Exception exception) { return AddChild<ErrorPresenter>().Observe().Then(Complete, DisposeToken); }
    }
}
