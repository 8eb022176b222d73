using System.Threading.Tasks;
using BRITEVEX.GiftCoupons.Model;

namespace BRITEVEX.GiftCoupons.Service
{
    /// <summary>
    /// Today's coupon statistics of the signed-in player: the ones injected (the profile reads them with its data) or
    /// read from the coupon server; they are read again once they have expired (the daily reset), or when asked to.
    /// </summary>
    public class AllCouponsStatsModelStorage : IAllCouponsStatsModelStorage
    {
        private readonly IGiftCouponService _couponService;
        private AllCouponsStatsModel _model = AllCouponsStatsModel.Empty;

        public AllCouponsStatsModelStorage(IGiftCouponService couponService)
        {
            _couponService = couponService;
        }

        public void InjectStatsModel(AllCouponsStatsModel newModel)
        {
            _model = newModel ?? AllCouponsStatsModel.Empty;
        }

        public async Task<AllCouponsStatsModel> GetStatsModel(bool forced = false)
        {
            if (forced || _model.IsExpired)
                _model = await _couponService.GetCouponStats() ?? AllCouponsStatsModel.Empty;
            return _model;
        }
    }
}
