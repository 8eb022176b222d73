/*
 * Plain data records for collected gift coupons: a batch wrapper and one entry per coupon, with
 * its reward, quantity, sender and original coupon.
 */
namespace BRITEVEX.GiftCoupons.Dto
{
	public class CollectAllCouponsDto
	{
		public GiftCouponCollectedDto[] collectedCoupons;
	}

	public class GiftCouponCollectedDto
	{
		public int giftRewardType;
		public int giftTypeId;
		public int groupId;
		public double quantity;
		public double? multiplier;
		public string token;
		public string senderSnId;
		public string senderFirstName;
		public string senderLastName;
		public bool isGiftBackAllowed;
		public GiftCouponDto RawCoupon;
	}
}
