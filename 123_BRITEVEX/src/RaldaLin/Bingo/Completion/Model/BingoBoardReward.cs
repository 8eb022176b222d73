/*
 * Holds the bonuses that make up one board's reward, kept exactly as passed in.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Model
{
    public class BingoBoardReward
    {
        public BingoBoardReward(IEnumerable<SlotoCardsBingoUserBonus> bonuses)
        {
            Bonuses = bonuses;
        }
        public IEnumerable<SlotoCardsBingoUserBonus> Bonuses { get; }
    }
}
