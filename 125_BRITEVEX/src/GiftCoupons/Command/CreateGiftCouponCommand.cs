/*
 * Creates a gift coupon from the evidence token through the gift coupon service and publishes it
 * as the command result.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using JetBrains.Annotations;
using BRITEVEX.GiftCoupons.API.Command;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.Service;

namespace BRITEVEX.GiftCoupons.Command
{
    [UsedImplicitly]
    public class CreateGiftCouponCommand : GiftCouponSafeEbCommand<CreateGiftCouponParams>
    {
        private readonly IGiftCouponService _giftCouponService;

        public CreateGiftCouponCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IGiftCouponService giftCouponService)
            : base(responseWithTopic, busService)
        {
            _giftCouponService = giftCouponService;
        }

        protected override async Task ProcessCommandInternal(CreateGiftCouponParams param)
        {
            // Empty is assigned first, so if the service call throws and the base class swallows
            // the exception, the result is Empty; ConfigureAwait(false) lets the final assignment
            // run off the original context.
            Result = GiftCoupon.Empty;
            GiftCoupon type = await _giftCouponService.CreateGiftCoupon(param.EvidenceToken).ConfigureAwait(false);
            Result = type;
        }
    }
}
