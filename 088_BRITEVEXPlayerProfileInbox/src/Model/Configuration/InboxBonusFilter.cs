/*
 * Accepts only InboxBonusInnerModel items whose bonus type equals BonusType and whose MainSku is
 * in ValidSkuRewards. WithAnySkuId widens the sku check to every defined SkuId value, so the bonus
 * type becomes the real test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using SF.Common.Model;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Configuration
{
  public class InboxBonusFilter : InboxFilterBase
  {
    private static readonly HashSet<SkuId> AnySkuIdSet = Enum.GetValues(typeof (SkuId)).Cast<SkuId>().ToHashSet<SkuId>((IEqualityComparer<SkuId>) null);
    public BonusTypeId BonusType;
    public HashSet<SkuId> ValidSkuRewards;

    public InboxBonusFilter(BonusTypeId bonusType, params SkuId[] skuIds)
    {
      this.BonusType = bonusType;
      this.ValidSkuRewards = ((IEnumerable<SkuId>) skuIds).ToHashSet<SkuId>((IEqualityComparer<SkuId>) null);
    }

    /// <summary>
    /// Returns this for chaining. The assigned set is the static one, so every filter that calls
    /// this method shares it.
    /// </summary>
    public InboxBonusFilter WithAnySkuId()
    {
      this.ValidSkuRewards = InboxBonusFilter.AnySkuIdSet;
      return this;
    }

    public override bool IsValidModel(InboxInnerModelBase model)
    {
      return model is InboxBonusInnerModel inboxBonusInnerModel && (this.BonusType == inboxBonusInnerModel.BonusType && this.ValidSkuRewards.Contains(inboxBonusInnerModel.MainSku));
    }
  }
}
