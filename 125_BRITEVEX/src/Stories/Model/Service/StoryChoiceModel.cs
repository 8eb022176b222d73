/*
 * Holds one story choice as received, plus a payment option that can be attached after
 * construction. ConditionType decides both purchasability and price: flames purchases use the
 * price passed to the constructor, and all other types read the cost of the attached payment
 * option.
 */
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.Stories.Model.Service
{
    using Dto.Service;

    public class StoryChoiceModel
    {
        public readonly string AssetId;
        public readonly string Id;
        public readonly bool Locked;
        public readonly bool IsDefault;
        public readonly StoryChoiceConditionType ConditionType;
        public readonly int PaymentPageId;
        public readonly double AverageBet;
        public readonly string Type;

        private readonly double _price;
        private PaymentPageTemplateOptionModel _paymentOption = PaymentPageTemplateOptionModel.Empty;

        public StoryChoiceModel(
            string assetId,
            string id,
            bool locked,
            bool isDefault,
            StoryChoiceConditionType conditionType,
            int paymentPageId,
            double averageBet,
            string type,
            double price)
        {
            AssetId = assetId;
            Id = id;
            Locked = locked;
            IsDefault = isDefault;
            ConditionType = conditionType;
            PaymentPageId = paymentPageId;
            AverageBet = averageBet;
            Type = type;
            _price = price;
        }

        /// <summary>
        /// A gems purchase counts only while the choice is locked, but a flames purchase counts
        /// whatever Locked says.
        /// </summary>
        public bool IsPurchasable => (Locked && ConditionType == StoryChoiceConditionType.GemsPurchase) || ConditionType == StoryChoiceConditionType.FlamesPurchase;

        /// <summary>
        /// Until UpdatePaymentOption runs, non-flames choices report the Cost of
        /// PaymentPageTemplateOptionModel.Empty.
        /// </summary>
        public double Price => ConditionType == StoryChoiceConditionType.FlamesPurchase ? _price : _paymentOption.Cost;

        public PaymentPageTemplateOptionModel PaymentOption => _paymentOption;
        
        /// <summary>
        /// The only mutation on this model; Price and PaymentOption return the new option at once.
        /// </summary>
        public void UpdatePaymentOption(PaymentPageTemplateOptionModel paymentOption)
        {
            _paymentOption = paymentOption;
        }
    }
}
