/*
 * Runs the store flow from start to finish. It starts the remote asset, static asset and grid data
 * requests, then waits for the skin data. Next it builds the main popup view and runs a child
 * popup controller on it until that controller yields a buy result. Finally a command turns that
 * result into the page result. Each await is followed by a liveness check. A failed step or a
 * stopped controller completes with an empty PaymentPageResult, so the caller's await still ends.
 */
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.SlotoStore.Purchase.Commands;
using BRITEVEX.SlotoStore.Purchase.Result.Commands;
using BRITEVEX.SlotoStore.Service.Interfaces;
using XLog;

namespace BRITEVEX.SlotoStore.Controller
{
    public class SlotoStoreController : ControllerWithResultBase<PaymentPageResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoStoreController));

        private readonly View.Provider.ISlotoStoreViewProvider _viewProvider;
        private readonly IControllerRunner _controllerRunner;
        private readonly ISlotoStoreDataService _dataService;
        private readonly AutofacExtensions.Factories.ICommandFactory _commandFactory;

        public SlotoStoreController(
            View.Provider.ISlotoStoreViewProvider viewProvider,
            IControllerRunner controllerRunner,
            ISlotoStoreDataService dataService,
            AutofacExtensions.Factories.ICommandFactory commandFactory)
        {
            _viewProvider = viewProvider;
            _controllerRunner = controllerRunner;
            _dataService = dataService;
            _commandFactory = commandFactory;
        }        

        protected override void OnInitialize()
        { }

        protected override async void OnStart()
        {
            // The remote asset and grid requests are started without being awaited, so they can
            // load while the skin data is awaited. The popup controller later picks up the grid
            // through the data service's ready flag or its built and faulted events.
            _dataService.RequestRemoteAssets();
            _viewProvider.RequestStaticAssets();
            _dataService.RequestGridData(StopToken);

            Log.Info("Request popup assets");
            var isAssetsLoaded = await _dataService.RequestSkinData(StopToken);
            // A false result, or a controller stopped during the await, ends the flow with an
            // empty result before any view is created.
            if (!isAssetsLoaded || !IsControllerAlive)
            {
                Complete(new PaymentPageResult());
                return;
            }

            Log.Info("Create Sloto Store popup");
            var slotoStorePopup = await _viewProvider.GetMainView<View.SlotoStorePopup>(StopToken);
            if (!IsControllerAlive || slotoStorePopup == null)
            {
                Complete(new PaymentPageResult());
                return;
            }

            // Waits until the popup controller completes, either with a purchase result or with
            // the empty result when the popup closes.
            var popupResult =
                await _controllerRunner.Run<SlotoStorePopupController, View.SlotoStorePopup, BuyResultBase>(this,
                    slotoStorePopup);
            if (!IsControllerAlive)
            {
                Complete(new PaymentPageResult());
                return;
            }

            // Whatever the result command returns for the popup's buy result becomes this
            // controller's result.
            var paymentResult =
                await _commandFactory.Get<SlotoStoreHandlePurchaseResultCommand>()
                    .Execute(popupResult, this);
            Complete(paymentResult);            
        }

        protected override void OnStop()
        { }

        protected override void OnDispose()
        { }
    }
}
