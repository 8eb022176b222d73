/*
 * Bare data record that carries only a coupon's token.
 */
namespace BRITEVEX.GiftCoupons.Dto
{
	public class GiftCouponDto
	{
		public string token;
	}
}
