/*
 * Data shapes of the payment-page response, nested as pages, then options, then bundle entries
 * holding SKU states. The fields are filled only by deserialization, which is why warning 649
 * (field never assigned) is suppressed around them. Of these fields the model builder reads page
 * ids and types, option fields, localPrice.value, and each bundle entry's latestSkuState.
 */
using SF.Common.Dto;

namespace BRITEVEX.SlotoStore.Service.PaymentPage.Dto
{
    public class SlotoStoreAppliedBenefitsDto : IDto
    {
#pragma warning disable 649
        public double multiplier;
        public string transformation;
        public string type;
        public long startDate;
        public long endDate;
#pragma warning restore 649
    }
    
    public class SlotoStoreOptionDto : IDto
    {
#pragma warning disable 649
        public int optionId;
        public double cost;
        public double oldCost;
        public int currencyId;
        public string mobileProductName;
        public int mobileProductId;
        public long pageAttributeId;
        public int paymentTypeId;
        public long bundleId;
        /// <summary>
        /// Options whose bundle is null or empty are dropped by the model builder.
        /// </summary>
        public SlotoStoreSkuStateDto[] bundle;
        /// <summary>
        /// Optional; when null the model builder uses an empty alternative price, and when present
        /// only value is read, not currency.
        /// </summary>
        public SlotoStorePriceDto localPrice;
#pragma warning restore 649
    }
    
    public class SlotoStorePaymentPageDto : IDto
    {
#pragma warning disable 649
        public int pageId;
        public int pageTypeId;
        /// <summary>
        /// Pages whose options are null or empty are skipped when the model is built.
        /// </summary>
        public SlotoStoreOptionDto[] options;
#pragma warning restore 649
    }
    
    public class SlotoStorePaymentPagesDto : IDto
    {
#pragma warning disable 649
        /// <summary>
        /// Null when a recoverable failure produced a fresh DTO; the validator rejects null or
        /// empty.
        /// </summary>
        public SlotoStorePaymentPageDto[] pages;
#pragma warning restore 649
    }
    
    public class SlotoStorePriceDto : IDto
    {
#pragma warning disable 649
        public string currency;
        public double value;
#pragma warning restore 649
    }
    
    public class SlotoStoreSkuDto : IDto
    {
#pragma warning disable 649
        /// <summary>
        /// Defaults to "0", so a payload without skuId still yields a string id.
        /// </summary>
        public string skuId = "0";
        public SkuHandler.API.Dto.SkuDataDto data;
        public SlotoStoreSkuMultipliersDto multiplierResponse;
#pragma warning restore 649
    }
    
    public class SlotoStoreSkuMetadataDto : IDto
    {
#pragma warning disable 649
        public SlotoStoreAppliedBenefitsDto[] appliedBenefits;
        public SlotoStoreSkuDto initialSkuState;
#pragma warning restore 649
    }
    
    public class SlotoStoreSkuMultiplierDto : IDto
    {
#pragma warning disable 649
        public string multiplierName;
        public double multiplierValue;
#pragma warning restore 649
    }
    
    public class SlotoStoreSkuMultipliersDto : IDto
    {
#pragma warning disable 649
        public SlotoStoreSkuMultiplierDto[] multiplierResponse;
#pragma warning restore 649
    }
    
    public class SlotoStoreSkuStateDto : IDto
    {
#pragma warning disable 649
        /// <summary>
        /// Must be present for each bundle entry, since the model builder reads its fields
        /// directly; skuMetadata is not read there.
        /// </summary>
        public SlotoStoreSkuDto latestSkuState;
        public SlotoStoreSkuMetadataDto skuMetadata;
#pragma warning restore 649
    }
}
