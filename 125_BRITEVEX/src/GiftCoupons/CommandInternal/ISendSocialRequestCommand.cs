/*
 * Sends a social request of one coupon type to an array of friends; isGiftBack defaults to false.
 */
using System.Threading.Tasks;
using BRITEVEX.GiftCoupons.API.Model;

namespace BRITEVEX.GiftCoupons.CommandInternal {
    public interface ISendSocialRequestCommand {
        Task Execute(CouponType type, string[] friendsToSend, bool isGiftBack = false);
    }
}
