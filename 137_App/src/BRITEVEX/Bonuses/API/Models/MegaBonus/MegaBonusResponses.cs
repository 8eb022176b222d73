// Written from the program's callers: the legacy mega bonus server answers (BRITEVEX.Bonuses.API.Models.MegaBonus), in
// the fields 125/MegaBonus reads: the wheel's values by segment index with the multiplier, status and friends percents
// and total max value; a spin's win; a collect's balance and value.
using System.Collections.Generic;

namespace BRITEVEX.Bonuses.API.Models.MegaBonus
{
    public class MegaBonusValuesResponse
    {
        public Dictionary<string, double> segments;
        public double bonusMultiplier;
        public double totalMaxMegaBonusValue;
        public double trsModifier;
        public double friendsModifier;
    }

    public class SpinMegaBonusResponse
    {
        public long bonusId;
        public int winId;
        public double megaBonusAmount;
        public double likeBonusAmount;
        public double likePercent;
        public double friendsBonusAmount;
        public double friendsPercent;
        public double totalAmount;
    }

    public class CollectMegaBonusResponse
    {
        public double balance;
        public double bonusValue;
        public string bonusType;
        public string evidenceToken;
    }
}
