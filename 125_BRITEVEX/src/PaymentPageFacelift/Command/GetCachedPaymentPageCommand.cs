/*
 * Event-bus command that answers a request for the payment page model. ProcessCommand awaits the
 * cache service with the request's cancellation token and stores the model in Result.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using PaymentPageTemplate.API.Model;
using BRITEVEX.PaymentPageFacelift.Service;

namespace BRITEVEX.PaymentPageFacelift.Command
{
    public class GetCachedPaymentPageCommand : EventBusCommand<CancellationToken>
    {
        private readonly PaymentPageFaceliftCacheService _cacheService;
        public GetCachedPaymentPageCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            PaymentPageFaceliftCacheService cacheService) : base(responseWithTopic, busService)
        {
            _cacheService = cacheService;
        }

        protected override async Task ProcessCommand(CancellationToken ct)
        {
            // If the token is cancelled or this call throws, the exception propagates and Result
            // is never assigned.
            var paymentPageModel = await _cacheService.GetModelWithCancellation(ct);
            Result = paymentPageModel;
        }
    }
}
