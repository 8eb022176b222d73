namespace BRITEVEX.GiftCoupons.API.Model
{
    /// <summary>
    /// A shareable coupon the server created; its token is what a friend collects it by.
    /// </summary>
    public class GiftCoupon
    {
        public static readonly GiftCoupon Empty = new GiftCoupon(null);

        public string Token { get; }

        public GiftCoupon(string token)
        {
            Token = token;
        }
    }
}
