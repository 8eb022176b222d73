/*
 * Prepares what the pass payment screen needs by running four independent loads in parallel and
 * folding their boolean outcomes into one result. Static remote assets are requested by bundle
 * name. The dynamic background URL and the chosen payment option are written into storage through
 * the mutator, and a pass check decides whether buying is still allowed. Later interactors depend
 * on these storage writes, so Load must finish before the purchase screen reads storage.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Payments.Service;
using BRITEVEX.XHunt.Payments.Storage;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.XHunt.Payments.Interactor
{
    public class XHuntPaymentsLoadingInteractor : IXHuntPaymentsLoadingInteractor
    {    
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IDynamicAssetsService _assetsService;
        private readonly IXHuntPaymentsService _service;
        private readonly IPaymentPageTemplateService _pageTemplateService;
        private readonly IXHuntPaymentStorageMutator _mutator;
        private readonly IXHuntConfigProvider _configProvider;
        private readonly IXHuntContext _context;
        private readonly IXHuntCheckPassCommand _checkPassCommand;
        
        public XHuntPaymentsLoadingInteractor(IRemoteAssetsHandler assetsHandler, 
            IDynamicAssetsService assetsService, 
            IXHuntPaymentsService service, 
            IPaymentPageTemplateService pageTemplateService,
            IXHuntPaymentStorageMutator mutator,
            IXHuntConfigProvider configProvider,
            IXHuntContext context,
            IXHuntCheckPassCommand checkPassCommand)
        {
            _assetsHandler = assetsHandler;
            _assetsService = assetsService;
            _service = service;
            _pageTemplateService = pageTemplateService;
            _mutator = mutator;
            _configProvider = configProvider;
            _context = context;
            _checkPassCommand = checkPassCommand;
        }
        
        public async Task<XHuntPaymentLoadingResult> Load(CancellationToken token)
        {
            // The array order matters: index 3 must stay CheckPurchaseAllowance, because Load
            // reads that result by position.
            var tasks = new[]
            {
                LoadStatic(token), 
                LoadDynamicAssets(token), 
                LoadPaymentPage(token),
                CheckPurchaseAllowance(token)
            };
            // WhenAll rethrows if any task faults, so an exception escapes Load instead of
            // becoming a false flag.
            await Task.WhenAll(tasks);

            // Loaded is true only when all four tasks return true, so an already bought pass also
            // makes Loaded false. Example: the pass check returns true, CheckPurchaseAllowance
            // gives false, so Loaded is false and AlreadyPurchased is true.
            var loaded = tasks.All(p => p.Result);
            var canBePurchased = tasks[3].Result;
            var result =  new XHuntPaymentLoadingResult(loaded, !canBePurchased);
            return result;
        }

        private Task<bool> LoadStatic(CancellationToken token)
        {
            return _assetsHandler.RequestAndWait("xhunt-payment", token);
        }

        private async Task<bool> CheckPurchaseAllowance(CancellationToken token)
        {
            // The command's result is inverted: true from the check means purchasing is not
            // allowed.
            var result = await _checkPassCommand.Execute(_context.ChaseId, token);
            return !result;
        }
        
        private async Task<bool> LoadDynamicAssets(CancellationToken token)
        {
            var dynId = _configProvider.GetMiscAssetId(_context.ChaseId);
            var url = await _assetsService.GetMediaUrlAssetWithCache(dynId, "xhunt_payment_bg", token);
            // A null or empty URL leaves whatever background URL storage already holds.
            if (!string.IsNullOrEmpty(url))
            {
                _mutator.SetBackgroundUrl(url);
            }
            
            // This step always reports success, so a missing background never fails the load.
            return true;
            
        }        
                
        private async Task<bool> LoadPaymentPage(CancellationToken token)
        {
            var req = await _service.CreatePaymentPage();
            // Cancellation is checked only here, after the page creation request and before the
            // template fetch.
            if (!req || token.IsCancellationRequested) return false;
            var page = await _pageTemplateService.GetPaymentPage(new[] {PaymentPageType.NewXHuntPass},
                PaymentPageType.InApp);
            // Both null and the Empty model count as failure.
            if (page == null || page == PaymentPageTemplateModel.Empty) return false;
            // Only the first option of the first card of the first holder is used. An empty
            // collection here throws, and the exception surfaces through WhenAll.
            var pageModel = page.CardHolders[0].Cards[0].Options[0];
            _mutator.SetPageTemplateModel(pageModel);
            return true;
        }        
    }
}
