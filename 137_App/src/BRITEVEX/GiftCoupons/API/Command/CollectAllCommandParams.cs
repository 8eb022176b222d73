using System.Threading;
using BRITEVEX.GiftCoupons.API.Model;
using SF.Common.UI;

namespace BRITEVEX.GiftCoupons.API.Command
{
    /// <summary>
    /// Every pending coupon to collect at once ("CollectAllGifts"), counted against the kind's group.
    /// </summary>
    public class CollectAllCommandParams
    {
        public CouponType Type { get; set; }
        public IViewContext ErrorPopupsViewContext { get; set; }
        public CancellationToken StopToken { get; set; }
    }
}
