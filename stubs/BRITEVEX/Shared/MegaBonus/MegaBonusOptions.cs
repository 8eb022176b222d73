// Stand-in for the framework's mega bonus wheel options (BRITEVEX.Shared.MegaBonus.MegaBonusOptions): what the wheel
// shows and how its values are multiplied, set by 125/MegaBonus's controller and read by its screen.
namespace BRITEVEX.Shared.MegaBonus
{
    public class MegaBonusOptions
    {
        public bool IsBonanzaActive;
        public double BoosterMultiplier = 1;
        public bool IsPrasBenefitUiEnabled;
        public int PrasBenefitPercent;
        public bool IsFinalValueInGoldenSpinEnabled;
        public bool IsGoldenSpinCollected;
        public bool IsRestoringMode;
        public bool LucyBonusEnabled;
        public int LucyBonusPercent;
        public long MaximumWinValue;
        public bool SocialIndicationEnabled;
        public bool TwoWhiteWedgesEnabled;
        public bool BlackWedgeMultiplierEnabled;
        public bool BlackWedgeMultiplierOnGoldenSpinEnabled;
        public bool BlackWedgeMultiplierVipEnabled;
        public double BlackWedgePercents;
    }
}
