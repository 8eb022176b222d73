/*
 * Wraps a single user bonus from the bonus service and exposes it unchanged through Bonus.
 */
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Model
{
    public class SlotoCardsBingoUserBonus
    {
        public SlotoCardsBingoUserBonus(UserBonus userBonus)
        {
            Bonus = userBonus;
        }
        
        public UserBonus Bonus { get; }
    }
}
