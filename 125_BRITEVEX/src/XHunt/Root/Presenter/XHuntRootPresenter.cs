/*
 * Runs the whole feature as a chain of child presenters over a locked view context. Initialization
 * locks the parent view context, stores the locked context and runs the loading presenter.
 * Depending on the loading presenter's bool result it then opens either the arena or an error
 * screen, and completes afterwards. Any exception in the chain shows an error presenter and
 * completes once that presenter closes. A close request from the arena event aggregator also
 * completes the presenter, and disposal unsubscribes from it and disposes the locked context.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.XHunt.Arena.Interactor;
using BRITEVEX.XHunt.Arena.Presenter;
using BRITEVEX.XHunt.Loading.Presenter;

namespace BRITEVEX.XHunt.Root.Presenter
{
    internal class XHuntRootPresenter : PresenterBase<bool>
    {
        private readonly IViewContext _viewContext;
        private readonly IXHuntArenaEventAggregator _arenaEventAggregator;

        private IViewContext _childViewContext;

        public XHuntRootPresenter(
            IViewContext viewContext,
            IXHuntArenaEventAggregator arenaEventAggregator)
        {
            _viewContext = viewContext;
            _arenaEventAggregator = arenaEventAggregator;
        }

        protected override Task OnInitialize()
        {
            // Subscribed before the chain starts, so a close request from the arena is handled
            // while the arena child is running.
            _arenaEventAggregator.RequestCloseArena.Subscribe(CloseFeature);
            // Every step receives DisposeToken, which ties the chain to the presenter's lifetime.
            Observable.FromAsync(() => _viewContext.Lock(DisposeToken))
                .Then(SaveLockedViewContext, DisposeToken)
                .Then(LoadStateAndAssets, DisposeToken)
                .Then(TryStartArenaFlow, DisposeToken)
                .Then(CloseFeature, DisposeToken)
                .Catch(OnException, Unit.Nothing, DisposeToken);
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            _arenaEventAggregator.RequestCloseArena.Unsubscribe(CloseFeature);

            _childViewContext?.Dispose();
        }

        /// <summary>
        /// Must run before any AddChild call, because ViewContextConfiguration registers this field
        /// in the child containers.
        /// </summary>
        private void SaveLockedViewContext(IViewContext viewContext)
        {
            _childViewContext = viewContext;
        }

        private async Task<bool> LoadStateAndAssets(Unit unit)
        {
            var result = await AddChild<XHuntLoadingPresenter>(ViewContextConfiguration).ObserveWithResult();
            return result;
        }

        /// <summary>
        /// A false result from loading falls back to the plain error presenter; either branch
        /// returns only after the child finishes, and the chain then calls CloseFeature.
        /// </summary>
        private async Task<Unit> TryStartArenaFlow(bool isLoaded)
        {
            if (isLoaded)
            {
                await AddChild<XHuntArenaPresenter>(ViewContextConfiguration).Observe();
            }
            else
            {
                await AddChild<ErrorPresenter>().Observe();
            }

            return Unit.Nothing;
        }

        private void CloseFeature()
        {
            Complete();
        }

        private void OnException(Exception exception)
        {
            AddChild<ErrorPresenter, Exception>(exception).Observe()
                .Then(Complete, DisposeToken);
        }

        /// <summary>
        /// ExternallyOwned keeps child scopes from disposing the shared locked context; this
        /// presenter disposes it in OnDispose.
        /// </summary>
        private void ViewContextConfiguration(ContainerBuilder builder)
        {
            builder
                .RegisterInstance(_childViewContext)
                .As<IViewContext>()
                .ExternallyOwned();
        }
    }
}
