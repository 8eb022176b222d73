/*
 * Groups the payment settings for a progressive bar feature: whether to check that the feature is
 * active, the game feature name, the transaction source and the payment page type. The fields are
 * public and writable after construction.
 */
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.MapProgressive
{
    public class ProgressiveBarFeaturePaymentsDto
    {
        /// <summary>
        /// Whether the feature's active state should be checked.
        /// </summary>
        public bool CheckFeatureActive;
        public GameFeature PaymentFeatureName;
        public TransactionSourceType PaymentType;
        public PaymentPageType PaymentPageType;

        public ProgressiveBarFeaturePaymentsDto(bool checkFeatureActive, GameFeature paymentFeatureName, TransactionSourceType paymentType, PaymentPageType paymentPageType)
        {
            CheckFeatureActive = checkFeatureActive;
            PaymentFeatureName = paymentFeatureName;
            PaymentType = paymentType;
            PaymentPageType = paymentPageType;
        }
    }
}
