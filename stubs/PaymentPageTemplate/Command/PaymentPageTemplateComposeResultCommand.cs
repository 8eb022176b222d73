// Stand-in for the payment page library's result composer (PaymentPageTemplate.Command.PaymentPageTemplateComposeResultCommand):
// what a paid option gave, by its main benefit: coins, gems or a booster (with the option's price, its id and promo
// mode, the transaction and the quantity the server counted, else the benefit's amount); anything else, or an unpaid
// flow, is the empty result.
using System.Linq;
using BRITEVEX.Boosters.API.Model;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using PaymentPageTemplate.API.Model;
using SF.Common.Model;

namespace PaymentPageTemplate.Command
{
    public class PaymentPageTemplateComposeResultCommand
    {
        public BuyResultBase Execute(PaymentFlowResult paymentFlowResult, PaymentPageTemplateCardModel card, PaymentPageTemplateOptionModel option)
        {
            if (paymentFlowResult?.Status != PaymentFlowStatus.Success || option == null)
                return EmptyBuyResult.Instance;
            var benefit = option.MainBenefits.FirstOrDefault();
            if (benefit == null)
                return EmptyBuyResult.Instance;

            var quantity = paymentFlowResult.Payment?.Extra?.TransactionStatusResponse?.PurchaseSpecificInfo?.paymentQuantity ?? 0;
            var amount = quantity > 0 ? quantity : (long)(benefit.Data?.Value<double?>("amount") ?? 0);
            BuyResultBase result;
            if (benefit.IsBooster)
                result = new BuyBoostersResultBase { Type = benefit.SkuId, TimeToFinish = (long)(benefit.Data?.Value<double?>("duration") ?? 0) };
            else if (benefit.SkuId == SkuId.Coins)
                result = new BuyCoinsResult { PurchasedAmount = amount };
            else if (benefit.SkuId == SkuId.Gems)
                result = new BuySecondCurrencyResult { PurchasedAmount = amount };
            else
                return EmptyBuyResult.Instance;

            result.IsSuccess = true;
            result.TransactionId = paymentFlowResult.Payment?.TransactionId;
            result.PaymentOptionId = option.OptionId;
            result.CardTypeId = (int)(benefit.Data?.Value<double?>("promoMode") ?? 0);
            result.Cost = option.Cost;
            return result;
        }
    }
}
