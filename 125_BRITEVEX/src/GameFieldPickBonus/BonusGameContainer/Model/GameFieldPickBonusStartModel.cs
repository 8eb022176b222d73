/*
 * Start model for the pick bonus; it adds nothing and passes the state and item activity flags to
 * its base.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.GameFieldPickBonus.BonusGameContainer.Model
{
    public class GameFieldPickBonusStartModel : BonusGameStartModel
    {
        public GameFieldPickBonusStartModel(
            MiniGameStartState state, bool[] allItemsActivityStates)
            : base(state, allItemsActivityStates)
        {
        }
    }
}
