/*
 * Reuses the sorcerer elements bonus scenario as is, setting only its total-win increase time from
 * this game's constants.
 */
using BRITEVEX.Machines.Games.Game407.Bonus;

namespace BRITEVEX.Machines.Games.Game513.Bonus
{
    public class LetMagicHappenBonusScenario : SorcererElementsBonusScenario
    {
        public LetMagicHappenBonusScenario()
        {
            IncreaseTotalWinTime = LetMagicHappenConstants.IncreaseTotalWinTime;
        }
    }
}
