// Stand-in for the bonuses framework's cashback bonus info (BRITEVEX.Bonuses.API.Models.Cashback): the kind of cashback
// a bonus pays and whether it is the VIP one.
namespace BRITEVEX.Bonuses.API.Models.Cashback
{
    public class CashbackBonusInfo : BonusInfoBase
    {
        public string cashbackType;
        public bool cashbackVip;
    }
}
