/*
 * Turns a payment-pages DTO into the store's model. Build asks the validator first and returns the
 * shared Empty model when it fails; otherwise it maps each page that has options, and inside it
 * each option that has a bundle, into model objects. Numeric ids are cast to the PaymentPageType
 * and CurrencyId enums, and each bundle entry becomes a SkuModel whose data comes from the
 * injected SKU data builder.
 */
using System.Linq;
using Monosyne.Ext;
using SF.Common.Di;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SlotoStore.Core.Model.PaymentPage;
using BRITEVEX.SlotoStore.Service.PaymentPage.Dto;
using BRITEVEX.SlotoStore.Service.PaymentPage.Validation;

namespace BRITEVEX.SlotoStore.Service.PaymentPage.Model.Builder
{
    [Inject(Lifetime.InstancePerDependency, typeof(ISlotoStorePaymentPagesModelBuilder))]
    public class SlotoStorePaymentPagesModelBuilder : ISlotoStorePaymentPagesModelBuilder
    {
        private readonly ISkuDataBuilder _skuBuilder;
        private readonly ISlotoStorePaymentPagesValidator _validator;

        public SlotoStorePaymentPagesModelBuilder(ISkuDataBuilder skuBuilder,
            ISlotoStorePaymentPagesValidator validator)
        {
            _skuBuilder = skuBuilder;
            _validator = validator;
        }
        
        public SlotoStorePaymentPagesModel Build(SlotoStorePaymentPagesDto dto, PaymentPageType[] pageTypeIds)
        {
            if (_validator.Validate(dto, pageTypeIds))
            {
                // The validator only ensures that some page has options and some option has a
                // bundle, so filtering is repeated here; a page whose options all lack bundles
                // still appears, with an empty option array.
                return new SlotoStorePaymentPagesModel(dto.pages
                    .Where(pp => !pp.options.IsNullOrEmpty())
                    .Select(BuildPage)
                    .ToArray());
            }
            
            return SlotoStorePaymentPagesModel.Empty;
        }

        private SlotoStorePaymentPageModel BuildPage(SlotoStorePaymentPageDto page)
        {
            return new SlotoStorePaymentPageModel(
                page.pageId,
                (PaymentPageType) page.pageTypeId,
                page.options
                    .Where(option => !option.bundle.IsNullOrEmpty())
                    .Select(BuildOption)
                    .ToArray()
            );
        }

        private SlotoStoreOptionModel BuildOption(SlotoStoreOptionDto dto)
        {
            return new SlotoStoreOptionModel(
                dto.optionId,
                dto.cost,
                dto.oldCost,
                (CurrencyId) dto.currencyId,
                dto.mobileProductName,
                dto.mobileProductId,
                dto.pageAttributeId,
                dto.paymentTypeId,
                BuildAlternativePrice(dto.localPrice),
                dto.bundleId,
                BuildBundle(dto.bundle));
        }

        /// <summary>
        /// The DTO's currency string is not read: a present price is always tagged with currency id
        /// 10000 and keeps only its value, while null maps to the Empty model.
        /// </summary>
        private SlotoStoreAlternativePriceModel BuildAlternativePrice(SlotoStorePriceDto dto)
        {
            return dto == null
                ? SlotoStoreAlternativePriceModel.Empty
                : new SlotoStoreAlternativePriceModel((CurrencyId) 10000, dto.value);
        }
        
        private SlotoStoreBundleItemModel[] BuildBundle(SlotoStoreSkuStateDto[] bundle)
        {
            return bundle
                .Select(BuildSkuState)
                .ToArray();
        }

        private SlotoStoreBundleItemModel BuildSkuState(SlotoStoreSkuStateDto skuState)
        {
            var sku = skuState.latestSkuState;
            // Only the latest SKU state is used; its id is passed both to the SkuModel and to the
            // data builder.
            return new SlotoStoreBundleItemModel(new SkuModel(sku.skuId, _skuBuilder.BuildSkuData(sku.skuId, sku.data)));
        }
    }
}
