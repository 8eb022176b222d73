/*
 * Bonus inbox item for an XHunt expired bonus, carrying an icon URL and a message.
 */
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface;

namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem
{
  public class InboxXHuntInnerModel : InboxBonusInnerModel, IInboxDynamicIconProvider
  {
    private readonly string _iconUrl;
    private readonly string _message;

    public InboxXHuntInnerModel(UserBonus bonus, string iconUrl, string message)
      : base(bonus)
    {
      this._iconUrl = iconUrl;
      this._message = message;
      // The Bonus data source set by the base stays, so InboxGroupModel still leaves these items
      // out of its active count once they expire.
      this.DataSubSourceType = InboxItemDataSubSourceType.XHuntExpiredBonus;
    }

    public string IconUrl => this._iconUrl;

    public string Message => this._message;

    public bool IsAvatarIcon => false;
  }
}
