/*
 * Describes one received coupon with sender identity, type, quantity and a card payload; typeId
 * selects its inbox model and senderSnId its sender avatar.
 */
using BRITEVEX.GiftCoupons.API.Model;

namespace BRITEVEX.PlayerProfile.Inbox.Dto
{
    public class PlayerProfileCouponItemDto
    {
        public int createdDate;
        public int groupId;
        public string senderSnId;
        public string senderFirstName;
        public string senderLastName;
        public string token;
        public CouponType typeId;
        public int giftRewardType;
        public double quantity;
        public PlayerProfileCouponPayloadDto payload;
    }

    public class PlayerProfileCouponPayloadDto
    {
        public int[] cards;
    }
}
