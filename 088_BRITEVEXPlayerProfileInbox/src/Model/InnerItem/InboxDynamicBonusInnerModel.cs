/*
 * Adds an icon URL, a title and a message to a bonus inbox item. The values are stored exactly as
 * given, including null.
 */
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface;

namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem
{
  public class InboxDynamicBonusInnerModel : InboxBonusInnerModel, IInboxDynamicIconProvider, IInboxDynamicTextsProvider
  {
    private string _iconUrl;
    private string _title;
    private string _message;

    public InboxDynamicBonusInnerModel(
      UserBonus bonus,
      string iconUrl,
      string title,
      string message)
      : base(bonus)
    {
      this._iconUrl = iconUrl;
      this._title = title;
      this._message = message;
    }

    public string IconUrl => this._iconUrl;

    public string Title => this._title;

    public string Message => this._message;

    /// <summary>
    /// Always false, unlike the coupon variant, whose icon is an avatar URL.
    /// </summary>
    public bool IsAvatarIcon => false;
  }
}
