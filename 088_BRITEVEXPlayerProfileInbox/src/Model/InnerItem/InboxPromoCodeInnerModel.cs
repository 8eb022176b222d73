/*
 * Wraps a promo code model as an inbox item and computes how long remains until it expires.
 */
using System;
using BRITEVEX.PromoCodes.API.Model;

namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem
{
  public class InboxPromoCodeInnerModel : InboxInnerModelBase
  {
    public readonly PromoCodeModel Model;

    public InboxPromoCodeInnerModel(PromoCodeModel model)
    {
      this.Model = model;
      this.DataSourceType = InboxItemDataSourceType.PromoCode;
    }

    public TimeSpan ExpireIn
    {
      get
      {
        // Zero when no expiry date is set. Past the expiry date the result turns negative,
        // measured against UtcNow.
        return !this.Model.ExpireDate.HasValue ? TimeSpan.Zero : this.Model.ExpireDate.Value - DateTime.UtcNow;
      }
    }
  }
}
