// Written from the program's callers: a mega bonus spin's result (BRITEVEX.TimeBonuses.API.Model.MegaBonus.Spin): the
// bonus to collect, the wedge won (its index) and the wins: the wedge's, the status bonus, the friends bonus, in all.
namespace BRITEVEX.TimeBonuses.API.Model.MegaBonus.Spin
{
    public class MegaBonusSpinModel : TimeBonusesProcessModel
    {
        public static readonly MegaBonusSpinModel Empty = new MegaBonusSpinModel(string.Empty, -1, 0, 0, 0, 0, 0, 0);

        public MegaBonusSpinModel(string bonusId, int winIndex, double wedgeWinAmount, double trsWinAmount, double trsMultiplier,
            double friendsWinAmount, double friendsMultiplier, double totalWinAmount)
        {
            BonusId = bonusId;
            WinIndex = winIndex;
            WedgeWinAmount = wedgeWinAmount;
            TrsWinAmount = trsWinAmount;
            TrsMultiplier = trsMultiplier;
            FriendsWinAmount = friendsWinAmount;
            FriendsMultiplier = friendsMultiplier;
            TotalWinAmount = totalWinAmount;
        }

        public string BonusId { get; }
        public int WinIndex { get; }
        public double WedgeWinAmount { get; }
        public double TrsWinAmount { get; }
        public double TrsMultiplier { get; }
        public double FriendsWinAmount { get; }
        public double FriendsMultiplier { get; }
        public double TotalWinAmount { get; }
    }
}
