/*
 * Accepts only InboxCouponInnerModel items whose TypeId is one of the coupon types given to the
 * constructor; any other item type is rejected.
 */
using System.Collections.Generic;
using Linq.Extras;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Configuration
{
  public class InboxCouponFilter : InboxFilterBase
  {
    public HashSet<CouponType> Types;

    /// <summary>
    /// Duplicate types collapse in the set. With no arguments the filter rejects every item.
    /// </summary>
    public InboxCouponFilter(params CouponType[] couponTypes)
    {
      this.Types = ((IEnumerable<CouponType>) couponTypes).ToHashSet<CouponType>((IEqualityComparer<CouponType>) null);
    }

    public override bool IsValidModel(InboxInnerModelBase model)
    {
      return model is InboxCouponInnerModel inboxCouponInnerModel && this.Types.Contains(inboxCouponInnerModel.TypeId);
    }
  }
}
