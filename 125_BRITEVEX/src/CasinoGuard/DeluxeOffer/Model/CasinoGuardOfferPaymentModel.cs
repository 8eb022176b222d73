using System.Linq;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.CasinoGuard.DeluxeOffer.Model
{
    /// <summary>
    /// Snapshot of the first option of the payment page, plus its benefits for the extra-benefits
    /// box.
    /// </summary>
    public class CasinoGuardOfferPaymentModel
    {
        public readonly string AssetId;
        public readonly PaymentPageTemplateOptionModel FirstPaymentOption;
        public readonly PaymentPageType PaymentPageType;

        public readonly PaymentPageTemplateBenefitModel[] Benefits;

        public CasinoGuardOfferPaymentModel(PaymentPageTemplateModel pptModel, PaymentPageType paymentPageType)
        {
            PaymentPageType = paymentPageType;
            AssetId = pptModel.DynamicUi.AssetId;
            FirstPaymentOption = pptModel.FirstPaymentOption;
            Benefits = pptModel.FirstPaymentCard.Benefits;
        }
        public double Cost => FirstPaymentOption.Cost;
        
        /// <summary>
        /// Amount of the first coins main benefit, or 0 when there is none; the info command
        /// rejects a near-zero value.
        /// </summary>
        public double Coins => FirstPaymentOption.GetMainBenefits<PaymentPageTemplateBenefitDataCoinsModel>()
                                   .FirstOrDefault()?.Amount ?? 0;
    }
}
