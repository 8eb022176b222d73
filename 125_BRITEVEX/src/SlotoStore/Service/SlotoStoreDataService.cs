/*
 * Gathers what the store screen needs and builds its grid model. RequestGridData starts the
 * payment-page fetch and the store-bonus fetch concurrently and also waits on a completion source
 * that RequestSkinData completes once the grid configuration is loaded, so the grid is built only
 * after both paths finish. Results are exposed through properties and through GridDataBuiltEvent
 * or GridDataFaultedEvent, with ready and faulted flags for callers that check later.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Di;
using BRITEVEX.SlotoStore.Core.Model.PaymentPage;
using BRITEVEX.SlotoStore.DynamicAssets;
using BRITEVEX.SlotoStore.DynamicAssets.Dto;
using BRITEVEX.SlotoStore.Service.Interfaces;
using BRITEVEX.SlotoStore.Service.PaymentPage;
using BRITEVEX.SlotoStore.Service.StoreBonus;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model;
using BRITEVEX.SlotoStore.ViewModel;
using BRITEVEX.SlotoStore.ViewModel.Builder;
using BRITEVEX.SlotoStore.ViewModel.Builder.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.NavigationBar;

namespace BRITEVEX.SlotoStore.Service
{
    [Inject(Lifetime.InstancePerLifetimeScope, typeof(ISlotoStoreDataService))]
    public class SlotoStoreDataService : ISlotoStoreDataService
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(SlotoStoreDataService));
        
        private readonly ISlotoStorePaymentPageService _ppService;
        private readonly ISlotoStoreGridModelBuilder _gridModelBuilder;
        private readonly ISlotoStoreNavigationBarModelBuilder _navigationBarModelBuilder;
        private readonly ISlotoStoreDynamicAssetsProvider _dynamicAssetsProvider;
        private readonly ISlotoStoreStoreBonusService _storeBonusService;
        private SlotoStoreGridConfigurationDto _gridConfiguration;
        public SlotoStoreGridModel GridModel { get; private set; }
        public SlotoStoreNavigationBarModel SkinModel { get; private set; }
        public SlotoStoreStoreBonusModel StoreBonus { get; private set; }
        public SlotoStorePaymentPagesModel PaymentPages { get; private set; }
        /// <summary>
        /// Both events start with empty handlers, so raising them needs no null check.
        /// </summary>
        public event Action<SlotoStoreGridModel> GridDataBuiltEvent = a => { };
        public event Action GridDataFaultedEvent = () => { };
        public bool IsGridModelReady { get; private set; }
        public bool IsGridModelFaulted { get; private set; }

        /// <summary>
        /// Links the skin path to the grid path: RequestSkinData completes it and RequestGridData
        /// waits on it.
        /// </summary>
        private TaskCompletionSource<Unit> _gridConfigTcs = new TaskCompletionSource<Unit>();

        public SlotoStoreDataService(
            ISlotoStorePaymentPageService ppService,
            ISlotoStoreGridModelBuilder gridModelBuilder,
            ISlotoStoreNavigationBarModelBuilder navigationBarModelBuilder,
            ISlotoStoreDynamicAssetsProvider dynamicAssetsProvider,
            ISlotoStoreStoreBonusService storeBonusService)
        {
            _ppService = ppService;
            _gridModelBuilder = gridModelBuilder;
            _navigationBarModelBuilder = navigationBarModelBuilder;
            _dynamicAssetsProvider = dynamicAssetsProvider;
            _storeBonusService = storeBonusService;
        }

        /// <summary>
        /// As async void it cannot be awaited; completion is signalled only through the events and
        /// the two flags.
        /// </summary>
        public async void RequestGridData(CancellationToken cancellationToken)
        {
            // A fresh source per request means RequestSkinData must complete it after this line
            // runs; a skin request that finished earlier completed the previous source, and the
            // build then waits for the next RequestSkinData.
            _gridConfigTcs = new TaskCompletionSource<Unit>();
            IsGridModelReady = false;
            IsGridModelFaulted = false;
            
            var paymentPagesTask = GetPaymentPages();
            await Task.WhenAll(paymentPagesTask, RequestStoreBonus(cancellationToken), _gridConfigTcs.Task);
            // WhenAll has already finished this task, so Result does not block.
            PaymentPages = paymentPagesTask.Result;

            // Cancellation is checked only after all waits end; a cancelled run and an Empty page
            // model both count as a fault, compared by reference to the shared Empty instance that
            // the page service and builder return on failure.
            if (cancellationToken.IsCancellationRequested ||
                PaymentPages == SlotoStorePaymentPagesModel.Empty)
            {
                IsGridModelFaulted = true;
                GridDataFaultedEvent();
                return; 
            }
            
            Log.Info("Build grid model");
            // StoreBonus may be its Empty model when the bonus request was cancelled; it is passed
            // on as is.
            GridModel = _gridModelBuilder.Build(_gridConfiguration,
                new SlotoStoreGridModelBuilderParam(PaymentPages, StoreBonus));
            IsGridModelReady = true;
            GridDataBuiltEvent(GridModel);
        }

        public async Task RequestStoreBonus(CancellationToken cancellationToken)
        {
            // Stores the result as a side effect, which RequestGridData reads after WhenAll.
            StoreBonus = await _storeBonusService.RequestStoreBonus(cancellationToken);
        }

        public async Task<bool> RequestSkinData(CancellationToken cancellationToken)
        {
            // The grid configuration is requested only after the asset request has finished.
            await _dynamicAssetsProvider.RequestAssetsAndWait(cancellationToken);
            _gridConfiguration = await GetGridConfiguration(cancellationToken);
            // The source is completed before the null check, so a waiting grid build proceeds even
            // when no configuration was found.
            _gridConfigTcs.TrySetResult(Unit.Nothing);
            
            if (_gridConfiguration == null)
            {
                return false;
            }
            
            SkinModel = await _navigationBarModelBuilder.Build();
            // Success requires a configuration and a navigation bar model other than the shared
            // Empty instance.
            return SkinModel != SlotoStoreNavigationBarModel.Empty;
        }

        public void RequestRemoteAssets()
        {
            // Starts the asset request without waiting for it.
            _dynamicAssetsProvider.RequestAssets();
        }

        private Task<SlotoStorePaymentPagesModel> GetPaymentPages()
        {
            Log.Info("Get payment pages");
            return _ppService.GetSlotoStorePaymentPages();
        }
        
        private Task<SlotoStoreGridConfigurationDto> GetGridConfiguration(CancellationToken cancellationToken)
        {
            Log.Info("Get grid configuration");
            return _dynamicAssetsProvider.GetGridConfiguration(cancellationToken);
        }
    }
}
