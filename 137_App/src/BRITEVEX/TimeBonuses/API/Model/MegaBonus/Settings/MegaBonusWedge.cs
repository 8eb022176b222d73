// Written from the program's callers: a wedge of the mega bonus wheel as 125/MegaBonus's controller shows it
// (BRITEVEX.TimeBonuses.API.Model.MegaBonus.Settings): its id, colour, coins, status bonus and the status and friends
// multipliers (percent).
namespace BRITEVEX.TimeBonuses.API.Model.MegaBonus.Settings
{
    public class MegaBonusWedge
    {
        public MegaBonusWedge(int id, int colorId, double amount, double trsAmount, double trsMultiplier, double friendsBonusMultiplier)
        {
            Id = id;
            ColorId = colorId;
            Amount = amount;
            TrsAmount = trsAmount;
            TrsMultiplier = trsMultiplier;
            FriendsBonusMultiplier = friendsBonusMultiplier;
        }

        public int Id { get; }
        public int ColorId { get; }
        public double Amount { get; }
        public double TrsAmount { get; }
        public double TrsMultiplier { get; }
        public double FriendsBonusMultiplier { get; }
    }
}
