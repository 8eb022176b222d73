using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.RaldaLin.Bingo.Completion.Model
{
    /// <summary>
    /// Wraps a user bonus returned by the bonus service for this board.
    /// </summary>
    public class RaldaLinUserBonus
    {
        public RaldaLinUserBonus(UserBonus userBonus)
        {
            Bonus = userBonus;
        }
        
        public UserBonus Bonus { get; }
    }
}
