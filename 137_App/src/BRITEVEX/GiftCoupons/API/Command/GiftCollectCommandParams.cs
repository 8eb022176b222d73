using System.Threading;
using BRITEVEX.GiftCoupons.API.Model;
using SF.Common.UI;

namespace BRITEVEX.GiftCoupons.API.Command
{
    /// <summary>
    /// One coupon to collect by its token ("CollectUserGift"); error popups show in the given view context.
    /// </summary>
    public class GiftCollectCommandParams
    {
        public string Token { get; set; }
        public CouponType Type { get; set; }
        public IViewContext ErrorPopupsViewContext { get; set; }
        public CancellationToken StopToken { get; set; }
    }
}
