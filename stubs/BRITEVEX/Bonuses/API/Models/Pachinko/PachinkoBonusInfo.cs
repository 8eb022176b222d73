// Stand-in for the bonuses framework's pachinko bonus info (BRITEVEX.Bonuses.API.Models.Pachinko): the amount a bonus
// of gems pays.
namespace BRITEVEX.Bonuses.API.Models.Pachinko
{
    public class PachinkoBonusInfo : BonusInfoBase
    {
        public long amount;
    }
}
