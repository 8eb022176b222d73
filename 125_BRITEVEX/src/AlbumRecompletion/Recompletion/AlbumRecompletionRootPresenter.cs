/*
 * Locks the given view context to get a child context, runs a loading presenter inside it, and on
 * success runs AlbumRecompletionPresenter; either way this presenter completes. The child context
 * goes to each child container as an externally owned instance, so only OnDispose here disposes
 * it.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AlbumRecompletion.Recompletion.Loading.Presenter;
using BRITEVEX.Viper;
using SF.Common;
using SF.Common.UI;
using Monosyne;

namespace BRITEVEX.AlbumRecompletion.Recompletion
{
    internal class AlbumRecompletionRootPresenter : PresenterBase<bool>
    {
        private readonly IViewContext _viewContext;
        private IViewContext _childViewContext;

        public AlbumRecompletionRootPresenter(IViewContext viewContext) => _viewContext = viewContext;

        protected override Task OnInitialize() => WaitForViewContext()
                .Then(LoadAssets, DisposeToken)
                .Then(Start, DisposeToken);

        protected override void OnDispose() => _childViewContext?.Dispose();

        private async Task<IViewContext> WaitForViewContext()
        {
            _childViewContext = await _viewContext.Lock(DisposeToken);
            return _childViewContext;
        }

        private Task<bool> LoadAssets(IViewContext viewContext) => AddChild<AlbumRecompletionLoadingPresenter>(ViewContextConfiguration).ObserveWithResult();

        private Task<Unit> Start(bool assetsLoaded)
        {
            // Start returns at once without awaiting the child; completion is chained to the
            // child's end instead.
            if (assetsLoaded) AddChild<AlbumRecompletionPresenter>(ViewContextConfiguration).Observe().Then(Complete); else Complete();
            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// ExternallyOwned stops Autofac from disposing the context when a child's scope ends.
        /// </summary>
        private void ViewContextConfiguration(ContainerBuilder builder) => builder.RegisterInstance(_childViewContext).ExternallyOwned();
    }
}
