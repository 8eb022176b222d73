// Stand-in for the payment page library's offer card model (PaymentPageTemplate.ViewModel.PaymentPageTemplateCardV2ViewModel):
// an offer's option, its art, when it ends and how many of it may still be bought.
using System;
using PaymentPageTemplate.API.Model;

namespace PaymentPageTemplate.ViewModel
{
    public class PaymentPageTemplateCardV2ViewModel
    {
        public PaymentPageTemplateCardV2ViewModel(PaymentPageTemplateOptionModel option, string assetId, DateTime endTime,
            int maxPurchaseCount, int currentPurchaseCount)
        {
            Option = option;
            AssetId = assetId;
            EndTime = endTime;
            MaxPurchaseCount = maxPurchaseCount;
            CurrentPurchaseCount = currentPurchaseCount;
        }

        public PaymentPageTemplateOptionModel Option { get; }

        public string AssetId { get; }

        public DateTime EndTime { get; }

        public int MaxPurchaseCount { get; }

        public int CurrentPurchaseCount { get; }

        public bool IsExpired => EndTime <= DateTime.UtcNow;
    }
}
