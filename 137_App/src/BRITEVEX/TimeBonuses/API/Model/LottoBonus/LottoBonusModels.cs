// Written from the program's callers: the lotto bonus's time bonuses models (BRITEVEX.TimeBonuses.API.Model.LottoBonus.*):
// its settings (the balls with their colours and multipliers, how many balls a draw wins, the loyalty multiplier) and a
// draw (the bonus to collect, the special bonus and full win, the loyalty share and multiplier, the balls drawn).
using System.Collections.Generic;
using BRITEVEX.TimeBonuses.API.Model;

namespace BRITEVEX.TimeBonuses.API.Model.LottoBonus.Settings
{
    public class LottoBonusBallModel
    {
        public int BallId { get; set; }
        public int ColorId { get; set; }
        public double Multiplier { get; set; }
    }

    public class LottoBonusSettingsModel : TimeBonusesSettingsModel
    {
        public static readonly LottoBonusSettingsModel Empty = new LottoBonusSettingsModel(new LottoBonusBallModel[0], 0, 0);

        public LottoBonusSettingsModel(LottoBonusBallModel[] ballModels, int winBallsCount, double trsMultiplier)
        {
            BallModels = ballModels;
            WinBallsCount = winBallsCount;
            TrsMultiplier = trsMultiplier;
        }

        public LottoBonusBallModel[] BallModels { get; }
        public int WinBallsCount { get; }
        public double TrsMultiplier { get; }
    }
}

namespace BRITEVEX.TimeBonuses.API.Model.LottoBonus.Shuffle
{
    public class LottoBonusShuffleModel : TimeBonusesProcessModel
    {
        public static readonly LottoBonusShuffleModel Empty = new LottoBonusShuffleModel(string.Empty, 0, 0, 0, 0, new List<int>());

        public LottoBonusShuffleModel(string bonusId, double specialBonusValue, double totalBonusWinValue, double trsBonusValue,
            double trsMultiplier, IList<int> winBallIds)
        {
            BonusId = bonusId;
            SpecialBonusValue = specialBonusValue;
            TotalBonusWinValue = totalBonusWinValue;
            TrsBonusValue = trsBonusValue;
            TrsMultiplier = trsMultiplier;
            WinBallIds = winBallIds;
        }

        public string BonusId { get; }
        public double SpecialBonusValue { get; }
        public double TotalBonusWinValue { get; }
        public double TrsBonusValue { get; }
        public double TrsMultiplier { get; }
        public IList<int> WinBallIds { get; }
    }
}

namespace BRITEVEX.TimeBonuses.API.Model.LottoBonus
{
}

namespace BRITEVEX.TimeBonuses.API.Model.SpecialBonus.Settings
{
    /// <summary>The special bonus the lotto balls multiply: its win (club and status boosts included) and those boosts.</summary>
    public class SpecialBonusSettingsModel : TimeBonusesSettingsModel
    {
        public static readonly SpecialBonusSettingsModel Empty = new SpecialBonusSettingsModel(0, 0, 0);

        public SpecialBonusSettingsModel(double bonusWinValue, double clubMultiplier, double prasMultiplier)
        {
            BonusWinValue = bonusWinValue;
            ClubMultiplier = clubMultiplier;
            PrasMultiplier = prasMultiplier;
        }

        public double BonusWinValue { get; }
        public double ClubMultiplier { get; }
        public double PrasMultiplier { get; }
    }
}
