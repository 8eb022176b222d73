// Stand-in for the bonuses framework's card bingo bonus info (BRITEVEX.Bonuses.API.Models.SlotoCardsBingo): the bingo
// board and combination a bonus pays for (its id, its type, "FULL" for a full card, and whether it is a special one).
namespace BRITEVEX.Bonuses.API.Models.SlotoCardsBingo
{
    public class SlotoCardsBingoBonusInfo : BonusInfoBase
    {
        public string boardId;
        public SlotoCardsBingoCombination combination;
    }

    public class SlotoCardsBingoCombination
    {
        public string type;
        public bool isSpecial;
        public string combinationId;
    }
}
