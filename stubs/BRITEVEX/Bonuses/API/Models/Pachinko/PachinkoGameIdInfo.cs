// Stand-in for the bonuses framework's pachinko bonus infos (BRITEVEX.Bonuses.API.Models.Pachinko): the pachinko game
// that won a bonus, as 125/Pachinko's rewards collector reads it from a bonus's info.
namespace BRITEVEX.Bonuses.API.Models.Pachinko
{
    public class PachinkoGameIdInfo : BonusInfoBase
    {
        public string pachinkoGameId;
    }

    public class PachinkoCardBonusInfo : BonusInfoBase
    {
        public string pachinkoGameId;
    }
}
