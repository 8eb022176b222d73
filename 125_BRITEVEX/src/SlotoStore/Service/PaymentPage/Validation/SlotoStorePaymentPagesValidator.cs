/*
 * Decides whether a payment-pages response is usable, logging the first reason it is not. Checks
 * run in this order: the DTO exists, it has pages, each requested type appears among the pages,
 * some page has options, and some option has a non-empty bundle.
 */
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SlotoStore.Service.PaymentPage.Dto;
using XLog;

namespace BRITEVEX.SlotoStore.Service.PaymentPage.Validation
{
    public class SlotoStorePaymentPagesValidator : ISlotoStorePaymentPagesValidator
    {
        private readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoStorePaymentPagesValidator));
        
        public bool Validate(SlotoStorePaymentPagesDto dto, PaymentPageType[] pageTypeIds)
        {
            if (dto == null)
            {
                Log.Error("Sloto store dto is null");
                return false;
            }
            
            if (dto.pages.IsNullOrEmpty())
            {
                Log.Error("Payment pages array is empty");
                return false;
            }
            
            var pageTypes = dto.pages
                .Select(pp => pp.pageTypeId)
                .ToArray();

            // A null type list skips this check. Example: requesting Slot when every returned page
            // has another type fails here.
            foreach (var pageType in pageTypeIds ?? new PaymentPageType[0])
            {
                if (!pageTypes.Contains((int) pageType))
                {
                    Log.Error($"Absent info for {(int) pageType} Payment Page");
                    return false;
                }
            }

            if (dto.pages
                .All(pp => pp.options.IsNullOrEmpty()))
            {
                Log.Error($"All payment pages options are empty");
                return false;
            }

            // Pages without options count as empty, so their null options are never enumerated.
            if (dto.pages
                .All(pp => pp.options.IsNullOrEmpty() || pp.options
                    .All(option => option.bundle.IsNullOrEmpty())))
            {
                Log.Error($"All sku bundles of payment pages options are empty");
                return false;
            }

            return true;
        }
    }
}
