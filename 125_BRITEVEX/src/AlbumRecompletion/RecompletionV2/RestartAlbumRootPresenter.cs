/*
 * Root presentation for the album restart flow. It locks the given view context to get a child
 * context, runs a loading presenter in it, and shows the restart popup only if assets loaded. The
 * popup's result decides whether the command proxy starts a new iteration, opens the gallery, does
 * both or does neither. The root then completes, and any failure in the chain completes it at
 * once.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Loading.Presenter;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.Presenter;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2
{
    internal class RestartAlbumRootPresenter : PresentationRoot
    {
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;
        /// <summary>
        /// Set by WaitForViewContext and shared with both child presenters through
        /// ConfigureViewContext. It stays null until the lock returns, hence the null-conditional
        /// dispose.
        /// </summary>
        private IViewContext _childViewContext;

        public RestartAlbumRootPresenter(IViewContext viewContext, GenericCommandProxy commandProxy)
        {
            _viewContext = viewContext;
            _commandProxy = commandProxy;
        }

        protected override Task OnInitialize()
        {
            Observable
                .FromAsync(WaitForViewContext)
                .Then(LoadAssets, DisposeToken)
                .Then(Start, DisposeToken)
                .Catch(_ => Complete(), Unit.Nothing, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _childViewContext?.Dispose();
        }

        private async Task<IViewContext> WaitForViewContext()
        {
            _childViewContext = await _viewContext.Lock(DisposeToken);
            return _childViewContext;
        }

        private Task<bool> LoadAssets(IViewContext viewContext)
        {
            return AddChild<RestartAlbumLoadingPresenter>(ConfigureViewContext)
                .ObserveWithResult();
        }

        private async Task<Unit> Start(bool assetsLoaded)
        {
            // If the loading child reports false, the flow ends before any popup is shown.
            if (assetsLoaded == false)
            {
                Complete();
                return Unit.Nothing;
            }

            await AddChild<RestartAlbumPopupPresenter>(ConfigureViewContext)
                .ObserveWithResult()
                .Then(StartNewIteration, DisposeToken)
                .Then(Complete, DisposeToken);

            return Unit.Nothing;
        }

        private async Task<Unit> StartNewIteration(RestartAlbumPopupResult popupResult)
        {
            if (ShouldRestart(popupResult))
            {
                await _commandProxy.Execute("BRITEVEX.SlotoCardsV2",
                    "StartNewIteration",
                    Unit.Nothing);
                // Checked after the awaited command because the root may have completed in the
                // meantime; in that case the gallery step is skipped.
                if (Completed)
                {
                    return Unit.Nothing;
                }
            }

            if (ShouldGoToAlbum(popupResult))
            {
                // The gallery opens inside the locked child context, tagged with the
                // AlbumRecompletion source.
                GalleryContext context = new GalleryContext(_childViewContext, -1, -1, GalleryOpenSource.AlbumRecompletion, false);
                await _commandProxy.Execute("BRITEVEX.SlotoCardsV2",
                    "OpenGallery",
                    context);
            }

            return Unit.Nothing;
        }

        private void ConfigureViewContext(ContainerBuilder builder)
        {
            // ExternallyOwned stops child scopes from disposing the shared context, so only this
            // root's OnDispose releases it.
            builder.RegisterInstance(_childViewContext)
                .As<IViewContext>()
                .ExternallyOwned();
        }

        /// <summary>
        /// Example: Discard makes both this and ShouldGoToAlbum true, so a new iteration starts and
        /// then the gallery opens. CloseWithRestart only restarts, GoToAlbumSilent only opens the
        /// gallery, and any other result does neither.
        /// </summary>
        private bool ShouldRestart(RestartAlbumPopupResult popupResult)
        {
            return (popupResult == RestartAlbumPopupResult.Discard) || (popupResult == RestartAlbumPopupResult.CloseWithRestart);
        }

        private bool ShouldGoToAlbum(RestartAlbumPopupResult popupResult)
        {
            return (popupResult == RestartAlbumPopupResult.Discard) || (popupResult == RestartAlbumPopupResult.GoToAlbumSilent);
        }
    }
}
