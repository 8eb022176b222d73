/*
 * Reports which of the given friends have already been sent a coupon of the given type, and
 * whether the send limit for that type is reached, both read from the shared stats model.
 */
using System.Collections.Generic;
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
    public class GetCouponReceiversInfoCommand : GiftCouponSafeEbCommand<CouponCommandParams>
    {
        private readonly IAllCouponsStatsModelStorage _allCouponsStatsModelStorage;

        public GetCouponReceiversInfoCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IAllCouponsStatsModelStorage allCouponsStatsModelStorage) : base(responseWithTopic, busService)
        {
            _allCouponsStatsModelStorage = allCouponsStatsModelStorage;
        }

        protected override async Task ProcessCommandInternal(CouponCommandParams param)
        {
            // A HashSet collapses duplicate ids: FriendsIds of a, b, a with only a already sent
            // yields {a}; an empty FriendsIds gives an empty set, while the limit flag is still
            // computed.
            HashSet<string> receivers = new HashSet<string>();
            AllCouponsStatsModel statsModel = await _allCouponsStatsModelStorage.GetStatsModel();
            foreach (var friendId in param.FriendsIds)
            {
                if (statsModel.IsSentToUser(param.Type, friendId))
                {
                    receivers.Add(friendId);
                }
            }

            Result = new CouponReceiversInfo
            {
                Receivers = receivers,
                IsSendLimitReached = statsModel.IsSendLimitReached(param.Type),
            };
        }
    }
}
