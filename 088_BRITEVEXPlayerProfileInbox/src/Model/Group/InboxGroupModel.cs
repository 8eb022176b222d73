/*
 * Holds one inbox group: its type, its inner items and an optional extend-gifts model. Items can
 * be read by runtime type, removed one at a time and counted. The count leaves out expired bonus
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Group
{
  public class InboxGroupModel
  {
    public readonly InboxExtendGiftsModel InboxExtendGiftsModel;
    public readonly InboxGroupType Type;
    private readonly List<InboxInnerModelBase> _innerItems;

    public InboxGroupModel(
      InboxGroupType type,
      List<InboxInnerModelBase> innerItems,
      InboxExtendGiftsModel inboxExtendGiftsModel)
    {
      this.Type = type;
      // The caller's list is stored without copying, so changes made through either reference are
      // shared.
      this._innerItems = innerItems;
      this.InboxExtendGiftsModel = inboxExtendGiftsModel;
    }

    public int AmountOfInnerItems => this.GetActiveItemsAmount();

    /// <summary>
    /// Matches by runtime type, so asking for InboxBonusInnerModel also returns subclasses such as
    /// InboxXHuntInnerModel. Each call builds a new list.
    /// </summary>
    public List<T> GetInnerItems<T>() => this._innerItems.Where<InboxInnerModelBase>((Func<InboxInnerModelBase, bool>) (i => (object) i is T)).Cast<T>().ToList<T>();

    public void RemoveInnerItem(InboxInnerModelBase item) => this._innerItems.Remove(item);

    /// <summary>
    /// Example: a coupon, an expired bonus and an active bonus give a count of 2.
    /// </summary>
    private int GetActiveItemsAmount()
    {
      int activeCount = 0;
      foreach (InboxInnerModelBase innerItem in this._innerItems)
      {
        if (innerItem.DataSourceType == InboxItemDataSourceType.Bonus)
        {
          InboxBonusInnerModel innerModelBase = innerItem as InboxBonusInnerModel;
          if (innerModelBase != null && innerModelBase.IsExpired)
            continue;
        }
        ++activeCount;
      }
      return activeCount;
    }

    public static readonly InboxGroupModel Empty = new InboxGroupModel(InboxGroupType.Unknown, new List<InboxInnerModelBase>(0), (InboxExtendGiftsModel) null);
  }
}
