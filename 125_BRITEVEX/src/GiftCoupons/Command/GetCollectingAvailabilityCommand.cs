/*
 * Answers whether coupons of the requested type may be collected, reading the allowance from the
 * shared coupon stats model.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using JetBrains.Annotations;
using BRITEVEX.GiftCoupons.API.Command;
using BRITEVEX.GiftCoupons.Model;
using BRITEVEX.GiftCoupons.Service;

namespace BRITEVEX.GiftCoupons.Command
{
    [UsedImplicitly]
    public class GetCollectingAvailabilityCommand : GiftCouponSafeEbCommand<GetCollectingAvailabilityParams>
    {
        private readonly IAllCouponsStatsModelStorage _couponsStatsStorage;

        public GetCollectingAvailabilityCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IAllCouponsStatsModelStorage couponsStatsStorage)
            : base(responseWithTopic, busService)
        {
            _couponsStatsStorage = couponsStatsStorage;
        }

        protected override async Task ProcessCommandInternal(GetCollectingAvailabilityParams param)
        {
            // ForcedUpdate is passed through to the storage; Result is assigned only after the
            // model is obtained, so if this await throws, this method never assigns Result.
            AllCouponsStatsModel model = await _couponsStatsStorage.GetStatsModel(param.ForcedUpdate);
            Result = model.GetGroupCollectingAllowance(param.Type);
        }
    }
}
