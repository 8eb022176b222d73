/*
 * Keeps a store sub-view's loyalty and user-level display in step with the TRS, loyalty and user
 * info services. OnStart pushes the current values once, then subscribes to the services' change
 * events. OnStop unsubscribes the same handlers. SetSlotoStoreTrsView must be called before start,
 * because every handler writes to that view.
 */
using SF.Common.Controllers.Eventually;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.UiCommands;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.SlotoStore.View;
using BRITEVEX.Trs.API.Contracts.Service;

namespace BRITEVEX.SlotoStore.Controller
{
    public class SlotoStoreTrsController : UIControllerWithResultBase<ISlotoStoreTrsView>
    {
        private readonly IUserInfoProvider _userInfoProvider;
        private readonly ILoyaltyService _loyaltyService;
        private readonly ITrsService _trsService;

        /// <summary>
        /// Set through SetSlotoStoreTrsView, not by the base class. The handlers use it without a
        /// null check.
        /// </summary>
        private ISlotoStoreTrsView _slotoStoreTrsView;
        
        public SlotoStoreTrsController(
            IUIFactory uiFactory, 
            IOverlayFactory overlayFactory, 
            IUserInfoProvider userInfoProvider,
            ILoyaltyService loyaltyService,
            ITrsService trsService) : base(uiFactory, overlayFactory)
        {
            _userInfoProvider = userInfoProvider;
            _loyaltyService = loyaltyService;
            _trsService = trsService;
        }

        public void SetSlotoStoreTrsView(ISlotoStoreTrsView slotoStoreTrsView)
        {
            _slotoStoreTrsView = slotoStoreTrsView;
        }
        
        public override bool HasFastInitialization => true;

        private bool IsTrsAvailable =>
            _trsService.Enabled && !_loyaltyService.IsMaintenance && !_trsService.IsMaintenance;

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            TryToSetLoyaltyStatus();
            SetUserLevelText();
            _trsService.OneRewardInitialized += TryToSetLoyaltyStatus;
            _trsService.OneRewardMaintenanceStatusChanged += TryToSetLoyaltyStatus;
            _loyaltyService.Updated += TryToSetLoyaltyStatus;
            _userInfoProvider.ProgressChanged += SetUserLevelText;
        }

        protected override void OnStop()
        {
            _trsService.OneRewardInitialized -= TryToSetLoyaltyStatus;
            _trsService.OneRewardMaintenanceStatusChanged -= TryToSetLoyaltyStatus;
            _loyaltyService.Updated -= TryToSetLoyaltyStatus;
            _userInfoProvider.ProgressChanged -= SetUserLevelText;
        }

        protected override void OnDispose()
        {
        }

        private void TryToSetLoyaltyStatus()
        {
            // Availability is pushed on every call, including false. The social status is written
            // only when TRS is both available and initialized; otherwise the view keeps the status
            // it had before.
            _slotoStoreTrsView.SetLoyaltyAvailability(IsTrsAvailable);
            
            if (!IsTrsAvailable || !_trsService.Initialized)
                return;
            
            _slotoStoreTrsView.SetLoyaltyStatus(_loyaltyService.SocialStatus);
        }

        private void SetUserLevelText()
        {
            _slotoStoreTrsView.SetUserLevel(_userInfoProvider.UserLevel);
        }
    }
}
