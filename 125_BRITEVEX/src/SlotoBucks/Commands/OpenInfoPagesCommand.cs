/*
 * Handles a request to show the info page as a modal. It waits for the page's remote assets, looks
 * up the caller's view context, locks a new child context, creates the view and shows it until it
 * closes. Opened and closed events are published with the stored OpenedFrom value. Every exit,
 * including cancellation and failure, returns UnitSerializable.Nothing.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Components;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoBucks.Contracts;
using BRITEVEX.SlotoBucks.View;

namespace BRITEVEX.SlotoBucks.Commands
{
    public class OpenInfoPagesCommand :
        IEventBusRequestCommand<ShowInfoPagesArg, UnitSerializable>
    {
        private readonly IViewContextProvider _viewContextProvider;
        private readonly IUIFactory _uiFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IEventBusPublisher _eventBusPublisher;
        private const string InfoPageAssetTag = "sloto_bucks_info_page";
        /// <summary>
        /// Kept so the open and close handlers can read OpenedFrom; each Execute call overwrites
        /// it.
        /// </summary>
        private ShowInfoPagesArg _infoPagesArg;

        public OpenInfoPagesCommand(IViewContextProvider viewContextProvider, IUIFactory uiFactory,
            IRemoteAssetsHandler remoteAssetsHandler,
            IEventBusPublisher eventBusPublisher)
        {
            _viewContextProvider = viewContextProvider;
            _uiFactory = uiFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
            _eventBusPublisher = eventBusPublisher;
        }

        public async Task<UnitSerializable> Execute(ShowInfoPagesArg arg,
            System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            _infoPagesArg = arg;
            // The assets must be available before any view work; a failed request or a
            // cancellation ends the command with nothing shown.
            if (!await _remoteAssetsHandler.RequestAndWait(InfoPageAssetTag, cancellationTokenSource.Token) || cancellationTokenSource.IsCancellationRequested)
            {
                return UnitSerializable.Nothing;
            }

            // The TryGet result is not used; the null and IsAlive checks on the output decide
            // whether to go on.
            _viewContextProvider.TryGet(arg.ViewContextId, out IViewContext viewContext);
            if (viewContext == null || !viewContext.IsAlive)
            {
                return UnitSerializable.Nothing;
            }

            // The child context is locked for the modal's lifetime and released when the using
            // block exits, including on the early returns inside it.
            using (var lockedContext = await viewContext.CreateChild().Lock())
            {
                // Cancellation is checked again because it may have been requested while waiting
                // for the lock.
                if (cancellationTokenSource.IsCancellationRequested)
                {
                    return UnitSerializable.Nothing;
                }

                var view = await _uiFactory.CreateAndInitializeAsync<InfoPageView>(cancellationTokenSource.Token);
                if (view == null || cancellationTokenSource.IsCancellationRequested)
                {
                    // A view that was created but arrived after cancellation is disposed here,
                    // since it never reaches the using block below.
                    view?.Dispose();
                    return UnitSerializable.Nothing;
                }

                // Handlers are attached before ShowModal so the opened event is caught.
                view.Opened += OnInfoOpened;
                view.Closed += OnInfoClosed;
                // The view is disposed once the modal await completes.
                using (view)
                {
                    await lockedContext.ShowModal(view, cancellationToken: cancellationTokenSource.Token,
                        showingBehavior: ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.DefaultShowingBehavior());
                }
            }

            return UnitSerializable.Nothing;
        }

        private void OnInfoOpened()
        {
            // Publishes to the BRITEVEX.SlotoBucks channel with the OpenedFrom of the latest
            // Execute call.
            _eventBusPublisher.SerializeAndPublish("BRITEVEX.SlotoBucks",
                "SlotoBucksInfoPageOpened",
                new BRITEVEX.SlotoBucks.Contracts.SlotoBucksInfoPageDto() { openedFrom = _infoPagesArg.OpenedFrom });
        }

        private void OnInfoClosed(Core.OperationResult<Monosyne.Unit> obj)
        {
            _eventBusPublisher.SerializeAndPublish("BRITEVEX.SlotoBucks",
                "SlotoBucksInfoPageClosed",
                new BRITEVEX.SlotoBucks.Contracts.SlotoBucksInfoPageDto() { openedFrom = _infoPagesArg.OpenedFrom });
        }
    }
}
