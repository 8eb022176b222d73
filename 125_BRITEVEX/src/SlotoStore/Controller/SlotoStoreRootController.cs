/*
 * Listens on the event bus for the OpenSlotoStore request and answers it by running a
 * SlotoStoreController in the requested view context. OnStart subscribes and OnStop disposes the
 * subscription. Each request links the bus's cancellation with this controller's stop token, so
 * either one can cancel the store run. The linked source is disposed when the run ends or when the
 * request is rejected.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Query.Publish.Publisher;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.SlotoStore.Contracts;
using XLog;

namespace BRITEVEX.SlotoStore.Controller
{
    public class SlotoStoreRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoStoreRootController));

        private readonly IEventBusService _eventBusService;
        private readonly IContextlessControllerRunner _contextlessControllerRunner;
        private readonly IViewContextProvider _viewContextProvider;

        /// <summary>
        /// Assigned only in OnStart. OnStop uses it without a null check.
        /// </summary>
        private IDisposable[] _subscriptions;

        public SlotoStoreRootController(
            IEventBusService eventBusService,
            IContextlessControllerRunner contextlessControllerRunner,
            IViewContextProvider viewContextProvider)
        {
            _eventBusService = eventBusService;
            _contextlessControllerRunner = contextlessControllerRunner;
            _viewContextProvider = viewContextProvider;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscriptions = new[]
            {
                _eventBusService.SubscribeRequest<SlotoStoreParameters, PaymentPageResult>
                (
                    "BRITEVEX.SlotoStore",
                    "OpenSlotoStore",
                    OnOpenSlotoStore
                )
            };
        }

        private Task<PaymentPageResult> OnOpenSlotoStore(SlotoStoreParameters parameter, CancellationTokenSource eventBusCts)
        {
            Log.Info("Open Sloto Store");
            
            var cts = CancellationTokenSource.CreateLinkedTokenSource(eventBusCts.Token, StopToken);
            if (!_viewContextProvider.TryGet(parameter.ViewContextId, out var viewContext))
            {
                Log.Error($"Can't open Sloto Store -> View Context {parameter.ViewContextId} is invalid");
                cts.Dispose();
                // Returns null instead of a task, so an invalid id produces no PaymentPageResult.
                return null;
            }

            var task = _contextlessControllerRunner.Run<SlotoStoreController, PaymentPageResult>(
                this,
                controller => { controller.SetViewContext(viewContext); },
                null,
                cts.Token);
            // The continuation only disposes the linked source once the run completes. The caller
            // still gets the original task and its result.
            task.ContinueWith(_ => cts.Dispose(), TaskContinuationOptions.ExecuteSynchronously);
            return task;
        }
        
        protected override void OnStop()
        {
            // Disposing the subscription stops this controller from accepting new store-opening
            // requests.
            _subscriptions.DisposeAll();
        }

        protected override void OnDispose()
        {
        }
    }
}
