/*
 * Keeps the payment page's loyalty and user-level display in step with the loyalty, TRS and
 * user-info services. OnStart writes the current values to the view passed in the parameters, then
 * subscribes to the services' change events, and OnStop removes exactly those handlers. Because
 * handlers are added without first being removed, each OnStart must be followed by OnStop before
 * the next start, or every event would update the view twice.
 */
#region usings

using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.Trs.API.Contracts.Service;

#endregion

namespace BRITEVEX.PaymentPageFacelift.Controller
{
    public class PaymentPageFaceliftTrsController : UIControllerWithResultBase<IPaymentPageFaceliftTrsView>
    {
        #region Fields
        private readonly IPaymentPageFaceliftTrsView _paymentPageFaceliftTrsView;
        private readonly IUserInfoProvider _userInfoProvider;
        private readonly ILoyaltyService _loyaltyService;
        private readonly ITrsService _trsService;
        #endregion

        #region Creation
        public PaymentPageFaceliftTrsController(Parameters parameters, IUIFactory uiFactory, IOverlayFactory overlayFactory, IUserInfoProvider userInfoProvider,
            ILoyaltyService loyaltyService, ITrsService trsService)
            : base(uiFactory, overlayFactory)
        {
            _paymentPageFaceliftTrsView = parameters.PaymentPageFaceliftTrsView;
            _userInfoProvider = userInfoProvider;
            _loyaltyService = loyaltyService;
            _trsService = trsService;
        }
        #endregion

        #region Properties
        public override bool HasFastInitialization
        {
            get { return true; }
        }

        private bool IsTrsAvaliable
        {
            // True only when TRS is enabled and neither the loyalty service nor TRS is in
            // maintenance; for example, TRS enabled with loyalty in maintenance gives false.
            get { return _trsService.Enabled && !_loyaltyService.IsMaintenance && !_trsService.IsMaintenance; }
        }
        #endregion

        #region Events
        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // Initial values are pushed before subscribing, so the view is filled even if no event
            // ever fires.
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
        #endregion

        #region Methods
        private void TryToSetLoyaltyStatus()
        {
            // Availability is written on every call, even when the status below is skipped.
            _paymentPageFaceliftTrsView.SetLoyaltyAvailability(IsTrsAvaliable);

            // The status is set only when TRS is available and initialized; before initialization,
            // the OneRewardInitialized subscription calls this method again.
            if (!IsTrsAvaliable || !_trsService.Initialized)
            {
                return;
            }
            _paymentPageFaceliftTrsView.SetLoyaltyStatus(_loyaltyService.SocialStatus);
        }

        private void SetUserLevelText()
        {
            _paymentPageFaceliftTrsView.SetUserLevel(_userInfoProvider.UserLevel);
        }
        #endregion

        #region Nested type: Parameters
        /// <summary>
        /// Supplies the view that every update in this controller writes to.
        /// </summary>
        public class Parameters
        {
            public IPaymentPageFaceliftTrsView PaymentPageFaceliftTrsView;
        }
        #endregion
    }
}
