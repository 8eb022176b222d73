/*
 * Execute walks the injected factories sorted by Priority, awaits CanShow on each in turn and
 * appends the banners of those that can show. View creation receives the controller's StopToken,
 * so stopping the controller can cancel it. Any exception, cancellation included, is logged and
 * yields a result built without a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.PaymentPageFacelift.API.Banner;
using Core;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.PaymentPageFacelift.Command
{
    /// <summary>
    /// The banners of the open payment page: those of each banner factory that can show, factories in order of
    /// Priority (lowest first); a failure leaves the result empty.
    /// </summary>
    public class CreatePaymentPageBannerCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CreatePaymentPageBannerCommand));

        private readonly IEnumerable<IPaymentPageFaceliftBannerContentFactory> _bannerFactories;

        public CreatePaymentPageBannerCommand(IEnumerable<IPaymentPageFaceliftBannerContentFactory> bannerFactories)
        {
            _bannerFactories = bannerFactories;
        }

        public async Task<OperationResult<List<PaymentPageBannerModel>>> Execute(ControllerBase controller)
        {
            try
            {
                var banners = new List<PaymentPageBannerModel>();
                // The factories run one after another, not at once. OrderBy is stable, so
                // factories with equal priority keep their injected order.
                foreach (var factory in _bannerFactories.OrderBy(f => f.Priority))
                {
                    if (!await factory.CanShow())
                        continue;
                    banners.AddRange(await factory.CreateViews(controller.StopToken));
                }
                return new OperationResult<List<PaymentPageBannerModel>>(banners);
            }
            catch (Exception e)
            {
                Log.Error("Payment page banners could not be made", e);
                // Banners gathered before the failure are discarded.
                return new OperationResult<List<PaymentPageBannerModel>>();
            }
        }
    }
}
