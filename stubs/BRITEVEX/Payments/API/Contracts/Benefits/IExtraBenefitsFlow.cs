// Stand-in for the framework's extra-benefits purchase flow (BRITEVEX.Payments.API.Contracts.Benefits.IExtraBenefitsFlow):
// a feature's one-offer purchase popup (the piggy, the lotto premium, ...): its payment page read first, then the offer's
// price, art and extra benefits box shown, the impression and the player's cancelling tracked, and the offer bought.
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using BRITEVEX.Payments.API.Model.Result;

namespace BRITEVEX.Payments.API.Contracts.Benefits
{
    public interface IExtraBenefitsFlow
    {
        /// <summary>The offer's price with its currency's sign (empty until a page was read).</summary>
        string FormattedCostWithCurrencySign { get; }

        /// <summary>Whether the offer can also be paid with the bonus currency (SlotoBucks).</summary>
        bool CanBePurchaseWithSlotoBucks { get; }

        /// <summary>The asset pack of the page's art.</summary>
        string DynamicAssetId { get; }

        /// <summary>Reads the page of the kind (asked with the parameters); false when the server has no offer on it.</summary>
        Task<bool> GetPaymentPage(PaymentPageType pageType, params KeyValuePair<string, string>[] parameters);

        void TrackImpressionSuccess(string dialogName);

        void TrackUserActionCanceled(string dialogName);

        /// <summary>Asks the extra benefits box to show the offer's benefits in the container.</summary>
        void SetupExtraBenefitsBox(ContainerNode container, PaymentPageType pageType);

        /// <summary>Buys the offer read last.</summary>
        Task<PaymentFlowResult> BuyWithSlotoBucks(IControllerBase controller, TransactionSourceType sourceType, PaymentType paymentType,
            string dialogName);
    }
}
