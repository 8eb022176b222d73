/*
 * Top-level controller for the bank sub-feature. When the DashBank feature id is disabled it
 * completes loading at once. Otherwise it fetches the bank model; only if that is not Empty does
 * it request the dashes_bank assets, then create the scroll controller and wait for its load, then
 * add the header controller. Each ThenIf step runs on a true result, with false supplied
 * otherwise, and Then(CompleteLoad) closes the chain.
 */
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Bank.Model;
using BRITEVEX.Dashes.Bank.Service;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Dashes.Bank.Controller
{
    public class DashesBankMainController : DashesSubFeatureControllerBase
    {
        private readonly IDashesMilestoneProgressArenaHolder _milestoneHolder;
        private readonly IDashesBankService _dashesBankService;
        private readonly IFeatureProvider _featureProvider;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IControllerFactory _controllerFactory;

        public DashesBankMainController(IDashesMilestoneProgressArenaHolder milestoneHolder,
            IDashesBankService dashesBankService, IFeatureProvider featureProvider, 
            IRemoteAssetsHandler assetsHandler,
            IControllerFactory controllerFactory)
        {
            _milestoneHolder = milestoneHolder;
            _dashesBankService = dashesBankService;
            _featureProvider = featureProvider;
            _assetsHandler = assetsHandler;
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.DashBank))
            {
                CompleteLoad();
                return;
            }
            Observable.FromAsync(GetBankModel)
                .ThenIf(IsDataReady, GetAssets, false, StopToken)
                .ThenIfTrue(CreateScrollController, false, StopToken)
                .ThenIfTrue(CreateHeaderController, false, StopToken)
                .Then(CompleteLoad, StopToken);
        }
        
        private Task<DashesBankModel> GetBankModel()
        {
            return _dashesBankService.GetData(StopToken);
        }
        
        /// <summary>
        /// This is a reference comparison against the shared Empty instance. A model built from a
        /// DTO whose values are all zero still counts as ready; only the Empty instance itself
        /// stops the chain.
        /// </summary>
        private bool IsDataReady(DashesBankModel dashesBarModel)
        {
            return dashesBarModel != DashesBankModel.Empty;
        }
        
        private Task<bool> GetAssets()
        {
            // Its boolean result decides whether the scroll controller is created.
            return _assetsHandler.RequestAndWait("dashes_bank", StopToken);
        }

        private Task<bool> CreateScrollController()
        {
            var controller = _controllerFactory.CreateEx<DashesBankInScrollController>(null)
                .WithContext(ViewContext)
                .Build();

            AddController(controller);
            controller.Start();
            // Returns the child's LoadTask, so the chain waits until DashesBankInScrollController
            // calls CompleteLoad.
            return controller.LoadTask;
        }

        private Task<bool> CreateHeaderController()
        {
            var controller = _controllerFactory
                .CreateEx<DashesBankHeaderBalanceController>(new DashesBankHeaderBalanceController.Parameters
                {
                    Holder = _milestoneHolder
                }, null)
                .WithContext(ViewContext).Build();

            AddController(controller);
            // Added as a child and reported done at once; nothing here waits on the header
            // controller.
            return Task.FromResult(true);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
