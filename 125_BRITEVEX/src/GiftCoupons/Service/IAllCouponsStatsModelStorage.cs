/*
 * Holds the coupon stats model, which can be injected directly or read asynchronously; forced
 * defaults to false.
 */
using System.Threading.Tasks;
using BRITEVEX.GiftCoupons.Model;

namespace BRITEVEX.GiftCoupons.Service {
    public interface IAllCouponsStatsModelStorage {
        void InjectStatsModel(AllCouponsStatsModel newModel);

        Task<AllCouponsStatsModel> GetStatsModel(bool forced = false);
    }
}
