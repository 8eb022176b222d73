// Stand-in for the boosters' payment page data (BRITEVEX.Boosters.API.Model.BoostersData): what a booster offer's option
// gives: its multiplier and how long it lasts (seconds), as 125/MegaBonus's boost-me offer reads them.
namespace BRITEVEX.Boosters.API.Model
{
    public class BoostersData
    {
        public double multiplier;
        public long duration;
    }
}
