/*
 * Pairs a payment page option with a transaction source type for a power-up payment request; both
 * fields are readonly and assigned only by the constructor.
 */
using PaymentPageTemplate.API.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.PowerUp.API
{
    public class PowerUpPaymentRequestModel
    {
        public readonly PaymentPageTemplateOptionModel Option;
        public readonly TransactionSourceType SourceType;

        public PowerUpPaymentRequestModel(PaymentPageTemplateOptionModel option, TransactionSourceType sourceType)
        {
            Option = option;
            SourceType = sourceType;
        }
    }

}
