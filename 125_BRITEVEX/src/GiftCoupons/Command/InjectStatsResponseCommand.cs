/*
 * Handles a user stats response delivered through the base event-bus command by converting it with
 * the stats model builder and injecting the result into the shared stats storage. The work is
 * synchronous, so a completed task is returned. Any exception from the builder or the storage is
 * thrown before that point.
 */
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.GiftCoupons.API.Dto;
using BRITEVEX.GiftCoupons.Model;
using BRITEVEX.GiftCoupons.Service;
using System.Threading.Tasks;

namespace BRITEVEX.GiftCoupons.Command
{
    public class InjectStatsResponseCommand : GiftCouponSafeEbCommand<CouponUserStatsResponse>
    {
        private readonly IAllCouponsStatsModelStorage _statsStorage;
        private readonly ICouponStatsModelBuilder _statsModelBuilder;

        public InjectStatsResponseCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IAllCouponsStatsModelStorage statsStorage,
            ICouponStatsModelBuilder statsModelBuilder) : base(responseWithTopic, busService)
        {
            _statsStorage = statsStorage;
            _statsModelBuilder = statsModelBuilder;
        }

        protected override Task ProcessCommandInternal(CouponUserStatsResponse response)
        {
            var statsModel = _statsModelBuilder.Build(response);

            _statsStorage.InjectStatsModel(statsModel);

            return Task.CompletedTask;
        }
    }
}
