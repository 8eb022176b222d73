/*
 * Wraps one mystery gift bonus as an inbox item tagged MysteryGift and exposes only its token.
 */
using BRITEVEX.MysteryGift.API.Model;

namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem
{
  public class InboxMysteryGiftInnerModel : InboxInnerModelBase
  {
    private readonly MysteryGiftBonusModel _mysteryBonus;

    public InboxMysteryGiftInnerModel(MysteryGiftBonusModel mysteryBonus)
    {
      this._mysteryBonus = mysteryBonus;
      this.DataSourceType = InboxItemDataSourceType.MysteryGift;
    }

    /// <summary>
    /// Reads through to the wrapped model on each access.
    /// </summary>
    public string Token => this._mysteryBonus.Token;
  }
}
