/*
 * Front for fetching payment pages: it converts page-type enums to integer ids, calls the API, and
 * hands the DTO plus the requested types to the model builder. GetSlotoStorePaymentPages is a
 * fixed request for three page types and no page ids.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Di;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SlotoStore.Core.Model.PaymentPage;
using BRITEVEX.SlotoStore.Service.PaymentPage.Api;
using BRITEVEX.SlotoStore.Service.PaymentPage.Dto;
using BRITEVEX.SlotoStore.Service.PaymentPage.Model.Builder;
using XLog;

namespace BRITEVEX.SlotoStore.Service.PaymentPage
{
    [Inject(Lifetime.InstancePerLifetimeScope, typeof(ISlotoStorePaymentPageService))]
    public class SlotoStorePaymentPageService : ISlotoStorePaymentPageService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoStorePaymentPageService));
        
        private readonly ISlotoStorePaymentPageApi _ppApi;
        private readonly ISlotoStorePaymentPagesModelBuilder _modelBuilder;

        public SlotoStorePaymentPageService(ISlotoStorePaymentPageApi ppApi,
            ISlotoStorePaymentPagesModelBuilder modelBuilder)
        {
            _ppApi = ppApi;
            _modelBuilder = modelBuilder;
        }

        public Task<SlotoStorePaymentPagesModel> GetSlotoStorePaymentPages()
        {
            var pageTypes = new[]
            {
                PaymentPageType.Slot,
                PaymentPageType.TimeWellRefueling,
                PaymentPageType.TimeWellRefuelingMain,
            };
            return GetPaymentPages(pageTypes, Array<long>.Empty);
        }
        
        public async Task<SlotoStorePaymentPagesModel> GetPaymentPages(PaymentPageType[] pageTypeIds, long[] pageIds)
        {
            // With neither types nor ids there is nothing to ask for, so the call logs and returns
            // Empty without contacting the API.
            if (pageTypeIds.IsNullOrEmpty() && pageIds.IsNullOrEmpty()) 
            {
                Log.Error("Request parameters should not be empty");
                return SlotoStorePaymentPagesModel.Empty;
            }
            
            // Starts empty so a request by ids alone passes an empty type array, which the API
            // then leaves out of the query.
            var typeIds = Array<int>.Empty;
            
            if (!pageTypeIds.IsNullOrEmpty())
            {
                typeIds = pageTypeIds.Select(pageType => (int) pageType).ToArray();
            }

            var paymentPages = await _ppApi.GetPaymentPages(typeIds, pageIds);
            // The enum array, possibly null, goes to the builder so the validator can require a
            // returned page for each requested type; page ids are not checked against the result.
            return _modelBuilder.Build(paymentPages, pageTypeIds);
        }
    }
}
