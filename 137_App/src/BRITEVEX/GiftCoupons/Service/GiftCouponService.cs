using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.GiftCoupons.API;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.Model;

namespace BRITEVEX.GiftCoupons.Service
{
    /// <summary>
    /// The player's gift coupons on the coupon server: a shareable coupon created for what the player shares, coupons
    /// of a kind sent to friends in the player's social network name, and today's coupon statistics.
    /// </summary>
    public class GiftCouponService : IGiftCouponService
    {
        private readonly IGiftCouponApi _api;
        private readonly ISocialNetworkProfileProvider _profileProvider;
        private readonly ICouponStatsModelBuilder _statsModelBuilder;

        public GiftCouponService(IGiftCouponApi api, ISocialNetworkProfileProvider profileProvider, ICouponStatsModelBuilder statsModelBuilder)
        {
            _api = api;
            _profileProvider = profileProvider;
            _statsModelBuilder = statsModelBuilder;
        }

        public async Task<GiftCoupon> CreateGiftCoupon(string evidenceToken)
        {
            var coupon = await _api.CreateSharingCoupon(evidenceToken);
            return coupon?.token == null ? GiftCoupon.Empty : new GiftCoupon(coupon.token);
        }

        public Task SendGiftCoupon(CouponType type, IEnumerable<string> receiverIds)
        {
            var profile = _profileProvider.NetworkProfile;
            return _api.SendCoupons(type, profile?.FirstName, profile?.LastName, receiverIds);
        }

        public async Task<AllCouponsStatsModel> GetCouponStats()
        {
            return _statsModelBuilder.Build(await _api.GetUserCouponStats());
        }
    }
}
