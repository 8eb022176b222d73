/*
 * Wraps one payment option together with the position it was taken from, copying its page id and
 * price and keeping its first main benefit for SkuId and benefit-data lookups.
 */
using System.Linq;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Model;

namespace BRITEVEX.InGameStore.Model
{
    public class OfferModel
    {
        public readonly PaymentPageTemplateOptionModel PaymentOptions;
        public readonly int PositionId;
        public readonly int PaymentPageId;
        public readonly double Cost;
        public readonly bool IsActiveOffer;
        public readonly SkuId BundleItemSkuId = (SkuId) (-1); // default bundle SkuId = -1
        private readonly PaymentPageTemplateBenefitModel _benefitModel;

        public OfferModel(PaymentPageTemplateOptionModel paymentOptions, int positionId)
        {
            PaymentOptions = paymentOptions;
            PositionId = positionId;
            PaymentPageId = paymentOptions.PaymentPageId;
            Cost = paymentOptions.Cost;
            // A price of zero or below marks the offer inactive.
            IsActiveOffer = Cost > 0;

            // With no main benefits, BundleItemSkuId keeps its initial value and GetBenefitModel
            // returns null.
            _benefitModel = paymentOptions.MainBenefits.FirstOrDefault();
            if (_benefitModel != null)
            {
                BundleItemSkuId = _benefitModel.SkuId;
            }
        }

        /// <summary>
        /// Returns the typed data of the first main benefit only; other benefits are not searched.
        /// </summary>
        public T GetBenefitModel<T>() where T: PaymentPageTemplateBenefitDataModelBase
        {
            if (_benefitModel == null)
            {
                return null;
            }

            return _benefitModel.GetBenefitData<T>();
        }
    }
}
