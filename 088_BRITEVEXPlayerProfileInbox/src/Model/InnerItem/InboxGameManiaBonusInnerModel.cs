/*
 * Bonus inbox item that also carries a game model, whose name it exposes.
 */
using BRITEVEX.Games.API.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem
{
  public class InboxGameManiaBonusInnerModel : InboxBonusInnerModel
  {
    private readonly GameModel _gameModel;

    public InboxGameManiaBonusInnerModel(UserBonus bonus, GameModel gameModel)
      : base(bonus)
    {
      // A null game model is replaced by GameModel.Empty, so MachineName can be read without a
      // null check.
      this._gameModel = gameModel ?? GameModel.Empty;
    }

    public string MachineName => this._gameModel.Name;
  }
}
