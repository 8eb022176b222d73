// Written from the program's callers: the golden spin offer that 125/MegaBonus's controller runs after a collected
// spin (BRITEVEX.MegaBonus.Controller, in no file). It reads the golden spin's payment page and hands it to the wheel
// (PaymentPagesReceived); the wheel's buy click buys the offer, its cancel ends the offer. No page: no offer (Cancel).
using System;
using BRITEVEX.Payments.API.Contracts.Benefits;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Shared.MegaBonus;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.MegaBonus.Controller
{
    public enum BuyGoldenSpinType
    {
        Cancel,
        Success
    }

    public class BuyResult
    {
        public BuyGoldenSpinType Type;

        public override string ToString() => Type.ToString();
    }

    public class BuyGoldenSpinController : UIControllerWithResultBase<BuyResult>
    {
        private const string DialogName = "GoldenSpinPopup";
        private readonly IExtraBenefitsFlow _extraBenefitsFlow;

        public BuyGoldenSpinController(IUIFactory uiFactory, IOverlayFactory overlayFactory, IExtraBenefitsFlow extraBenefitsFlow)
            : base(uiFactory, overlayFactory)
        {
            _extraBenefitsFlow = extraBenefitsFlow;
        }

        /// <summary>Raised with the read offer and the view context to show it in.</summary>
        public event Action<IExtraBenefitsFlow, IViewContext> PaymentPagesReceived = delegate { };

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            var hasOffer = await _extraBenefitsFlow.GetPaymentPage(PaymentPageType.MegaGoldenSpin);
            if (!IsControllerAlive)
                return;
            if (!hasOffer)
            {
                Complete(new BuyResult { Type = BuyGoldenSpinType.Cancel });
                return;
            }

            _extraBenefitsFlow.TrackImpressionSuccess(DialogName);
            PaymentPagesReceived(_extraBenefitsFlow, ViewContext);
        }

        public async void BuyGoldenSpin(TransactionSourceType sourceType)
        {
            var result = await _extraBenefitsFlow.BuyWithSlotoBucks(this, sourceType, PaymentType.PaymentPage, DialogName);
            if (IsControllerAlive && result.Status == PaymentFlowStatus.Success)
                Complete(new BuyResult { Type = BuyGoldenSpinType.Success });
        }

        public void Cancel(MegaBonusOptions options)
        {
            _extraBenefitsFlow.TrackUserActionCanceled(DialogName);
            if (IsControllerAlive)
                Complete(new BuyResult { Type = BuyGoldenSpinType.Cancel });
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
