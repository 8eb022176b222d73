// Written from the program's callers: the legacy star dice bonus server answers (BRITEVEX.Bonuses.API.Models.DiceBonus),
// in the fields 125/StarDiceBonus reads: the roll (face, its multiplier, the joker's, base and total win) and the
// collect (value and balance).
namespace BRITEVEX.Bonuses.API.Models.DiceBonus
{
    public class SpinStarDiceBonusResponse
    {
        public int winIndex;
        public double winMultiplier;
        public double jokerMultiplier;
        public double baseAmount;
        public double totalAmount;
    }

    public class CollectStarDiceBonusResponse
    {
        public double bonusValue;
        public double balance;
    }
}
