// Stand-in for the bonuses framework's wheel MFE bonus info (BRITEVEX.Bonuses.API.Models.Pachinko): the kind of bonus
// game a wheel bonus opens.
namespace BRITEVEX.Bonuses.API.Models.Pachinko
{
    public class PachinkoMfeBonusInfo : BonusInfoBase
    {
        public string gameType;
    }
}
