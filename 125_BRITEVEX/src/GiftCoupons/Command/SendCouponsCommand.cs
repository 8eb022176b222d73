/*
 * Sends gift coupons to friends in three ordered steps. First it makes the server send call, then
 * it sends a social request through a command resolved from the factory, and finally it records
 * the send on the stored stats model. Each step is awaited in turn, so if the server call throws,
 * no social request is sent and nothing is tracked.
 */
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.GiftCoupons.API.Command;
using BRITEVEX.GiftCoupons.CommandInternal;
using BRITEVEX.GiftCoupons.Service;
using System.Threading.Tasks;

namespace BRITEVEX.GiftCoupons.Command
{
    public class SendCouponsCommand : GiftCouponSafeEbCommand<CouponCommandParams>
    {
        private readonly IGiftCouponService _couponService;
        private readonly IAllCouponsStatsModelStorage _statsModelStorage;
        private readonly ICommandFactory _commandFactory;

        public SendCouponsCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IGiftCouponService couponService,
            IAllCouponsStatsModelStorage statsModelStorage,
            ICommandFactory commandFactory) : base(responseWithTopic, busService)
        {
            _couponService = couponService;
            _statsModelStorage = statsModelStorage;
            _commandFactory = commandFactory;
        }

        protected override async Task ProcessCommandInternal(CouponCommandParams param)
        {
            await _couponService.SendGiftCoupon(param.Type, param.FriendsIds);

            // A new ISendSocialRequestCommand is obtained from the factory for each execution, and
            // the gift-back flag selects its message text.
            await _commandFactory.Get<ISendSocialRequestCommand>().Execute(param.Type, param.FriendsIds, param.IsGiftBack);

            // The stats model returned by storage is mutated in place; the meaning of the false
            // argument rests with the storage.
            var statsModel = await _statsModelStorage.GetStatsModel(false);
            statsModel.TrackCouponsSent(param.Type, param.FriendsIds);
        }
    }
}
