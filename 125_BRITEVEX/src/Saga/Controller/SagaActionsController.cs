/*
 * Serves saga requests on the "BRITEVEX.Saga" event bus. It can read and set the stored navigation
 * type, resolve a machine's artwork URL from the current island, and open the saga screen. Opening
 * a screen goes through RunSagaRunnerController, whether it comes from an OpenSagaScreen request
 * or from a navigation type left in storage at start. That method clears the stored type and runs
 * either the island runner or the world controller, depending on the IsOnlyIslandsFlow setting.
 * All subscriptions share one list, and OnDispose disposes them together.
 */
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Subscribe;
using Linq.Extras;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Saga.Contracts;
using BRITEVEX.Saga.Controller.Island;
using BRITEVEX.Saga.Controller.World;
using BRITEVEX.Saga.Settings;
using BRITEVEX.Saga.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Saga.Controller
{
    /// <summary>
    /// Subscribes to navigation and machine-artwork requests on the "BRITEVEX.Saga" bus and opens the map
    /// screens; every subscription is kept in one list and disposed together on dispose.
    /// </summary>
    public class SagaActionsController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly IControllerRunner _controllerRunner;
        private readonly ISagaNavigationStorage _navigationStorage;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IViewContextProvider _viewContextProvider;
        private readonly ISagaCurrentIslandStorage _currentIslandStorage;
        private readonly IDynamicAssetsService _assetsService;
        /// <summary>
        /// Holds every bus subscription made in OnStart, including the OpenSagaScreen one when it
        /// is added, so OnDispose can release them in a single call.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private readonly ISagaSettings _sagaSettings;
        
        public SagaActionsController(
            IEventBusService eventBusService,
            IControllerRunner controllerRunner,
            ISagaNavigationStorage navigationStorage,
            IObservableViewContext observableViewContext,
            IOverlayFactory overlayFactory,
            IViewContextProvider viewContextProvider,
            ISagaCurrentIslandStorage currentIslandStorage,
            IDynamicAssetsService assetsService,
            ISagaSettings sagaSettings)
        {
            _currentIslandStorage = currentIslandStorage;
            _assetsService = assetsService;
            _sagaSettings = sagaSettings;
            _eventBusService = eventBusService;
            _controllerRunner = controllerRunner;
            _navigationStorage = navigationStorage;
            _observableViewContext = observableViewContext;
            _overlayFactory = overlayFactory;
            _viewContextProvider = viewContextProvider;
        }

        protected override void OnInitialize()
        {
            
        }

        protected override void OnStart()
        {
            // The three request handlers are registered on each start, whatever the application
            // state.
            _subscriptions.AddRange(new[]
            {
                _eventBusService.SubscribeRequest<SagaNavigationParameters, UnitSerializable>("BRITEVEX.Saga", "ChangeNavigationType", ChangeNavigationType),
                _eventBusService.SubscribeRequest<UnitSerializable, SagaNavigationParameters>("BRITEVEX.Saga", "GetNavigationType", GetNavigationType),
                _eventBusService.SubscribeRequest<GetSagaMachineUrlRequest, GetSagaMachineUrlResponse>("BRITEVEX.Saga", "GetMachineUrl", GetMachineUrl),
            });

            // Screen opening is wired only when the view context is in the foreground at start,
            // both for requests and for a pending navigation. In any other state, OpenSagaScreen
            // requests get no handler from this controller.
            if (_observableViewContext.ViewContextApplicationState == ApplicationState.Foreground)
            {
                SubscribeOpenSagaScreenEvents();
                ProceedNavigationIfNeeded();
            }
        }

        /// <summary>
        /// Compares the request's MachineId string with each step's MachineId rendered through
        /// ToString, taking the first match on the current island. With no match, the response is
        /// returned with Url left unset.
        /// </summary>
        async Task<GetSagaMachineUrlResponse> GetMachineUrl(GetSagaMachineUrlRequest request, CancellationTokenSource token)
        {
            var island = _currentIslandStorage.GetCurrentIslandActiveModel().IslandModel;
            var step = island.Steps.FirstOrDefault(p => p.StepData.MachineId.ToString() == request.MachineId);
            if (step == null)
            {
                return new GetSagaMachineUrlResponse();
            }
            
            // For example, a step with StepId 4 is looked up as "step_4" among the media of the
            // island's AssetId.
            var fileName = $"step_{step.StepId}";
            var url = await _assetsService.GetMediaUrlAssetWithCache(island.AssetId, fileName);
            return new GetSagaMachineUrlResponse() { Url = url };
        }

        /// <summary>
        /// Stores the requested integer directly as the navigation enum; the value is cast, not
        /// checked against defined members.
        /// </summary>
        Task<UnitSerializable> ChangeNavigationType(
            SagaNavigationParameters data,
            CancellationTokenSource token)
        {
            _navigationStorage.SagaNavigationType = (Enum.SagaNavigationType) data.NavigationType;
            return Task.FromResult(UnitSerializable.Nothing);
        }
        
        /// <summary>
        /// Reports the stored enum as its integer, the reverse of ChangeNavigationType.
        /// </summary>
        Task<SagaNavigationParameters> GetNavigationType(
            UnitSerializable unit,
            CancellationTokenSource token)
        {
            return Task.FromResult(new SagaNavigationParameters() { NavigationType = (int)_navigationStorage.SagaNavigationType });
        }

        private void SubscribeOpenSagaScreenEvents()
        {
            _subscriptions.Add(_eventBusService.SubscribeRequest<SagaNavigationParameters, UnitSerializable>(
                "BRITEVEX.Saga",
                "OpenSagaScreen",
                OpenSagaScreen));
        }
        
        /// <summary>
        /// Acts on a navigation type left in storage, for instance one set through
        /// ChangeNavigationType, when the controller starts in the foreground.
        /// </summary>
        private async void ProceedNavigationIfNeeded()
        {
            var navType = _navigationStorage.SagaNavigationType;
            // A stored value of numeric 0 means nothing is pending, so no overlay is shown and no
            // runner is started.
            if ((int) navType == 0)
                return;
            
            // The overlay stays shown until the awaited runner finishes, and then the using block
            // disposes it.
            using (_overlayFactory.Show(ViewContext))
            {
                if (_sagaSettings.IsOnlyIslandsFlow)
                {
                    await RunSagaRunnerController<SagaIslandRunnerController>(navType);
                }
                else
                {
                    await RunSagaRunnerController<SagaWorldMainController>(navType);
                }
            }
        }

        /// <summary>
        /// Stores the requested type first, then opens the screen once that step has completed.
        /// RunSagaRunnerController clears the stored value again before the runner begins.
        /// </summary>
        async Task<UnitSerializable> OpenSagaScreen(
            SagaNavigationParameters data,
            CancellationTokenSource token)
        {
            await ChangeNavigationType(data, token)
                .Then(() =>
                {
                    // When there is no id, or the provider holds no context for it, context stays
                    // null and the runner falls back to this controller's own ViewContext.
                    IViewContext context = null;
                    if (data.ViewContextId != null)
                    {
                       _viewContextProvider.TryGet(data.ViewContextId, out context);
                    }

                    if (!_sagaSettings.IsOnlyIslandsFlow)
                    {
                        return RunSagaRunnerController<SagaWorldMainController>((Enum.SagaNavigationType) data.NavigationType, context);
                    }
                    
                    return RunSagaRunnerController<SagaIslandRunnerController>((Enum.SagaNavigationType) data.NavigationType, context);
                }, StopToken);

            return UnitSerializable.Nothing;
        }
        
        /// <summary>
        /// Shared by both entry points. The world controller and the island runner receive the same
        /// SagaWorldMainControllerParameters carrying the navigation type.
        /// </summary>
        private Task<SagaPopupResult> RunSagaRunnerController<T>(Enum.SagaNavigationType navigation, IViewContext context = null) 
            where T : ControllerWithResultBase<SagaPopupResult>
        {
            // Resetting the stored type here means a pending navigation is acted on once; a later
            // foreground start finds nothing to proceed with.
            _navigationStorage.SagaNavigationType = Enum.SagaNavigationType.None;
            // The runner always gets a new child of the chosen context, never the context itself.
            var parentContext = context ?? ViewContext;
            return _controllerRunner.Run<T, SagaWorldMainControllerParameters, SagaPopupResult>(
                this,
                new SagaWorldMainControllerParameters(navigation),
                null,
                null, 
                parentContext.CreateChild(), StopToken);
        }
        
        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            // This also disposes the OpenSagaScreen subscription when OnStart added it.
            _subscriptions.DisposeAll();
        }
    }
}
