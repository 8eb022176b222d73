// Written from the program's callers: the star dice bonus's time bonuses models
// (BRITEVEX.TimeBonuses.API.Model.StarDiceBonus.*): its settings (the joker's multiplier) and a roll (the bonus to
// collect, the face, its multiplier, base and full win).
using BRITEVEX.TimeBonuses.API.Model;

namespace BRITEVEX.TimeBonuses.API.Model.StarDiceBonus.Settings
{
    public class StarDiceBonusSettingsModel : TimeBonusesSettingsModel
    {
        public static readonly StarDiceBonusSettingsModel Empty = new StarDiceBonusSettingsModel(0);

        public StarDiceBonusSettingsModel(double jokerMultiplier)
        {
            JokerMultiplier = jokerMultiplier;
        }

        public double JokerMultiplier { get; }
    }
}

namespace BRITEVEX.TimeBonuses.API.Model.StarDiceBonus.Roll
{
    public class StarDiceBonusRollModel : TimeBonusesProcessModel
    {
        public static readonly StarDiceBonusRollModel Empty = new StarDiceBonusRollModel(string.Empty, 0, 0, 0, 0);

        public StarDiceBonusRollModel(string bonusId, int winFaceId, double winFaceMultiplier, double baseWinAmount, double fullWinAmount)
        {
            BonusId = bonusId;
            WinFaceId = winFaceId;
            WinFaceMultiplier = winFaceMultiplier;
            BaseWinAmount = baseWinAmount;
            FullWinAmount = fullWinAmount;
        }

        public string BonusId { get; }
        public int WinFaceId { get; }
        public double WinFaceMultiplier { get; }
        public double BaseWinAmount { get; }
        public double FullWinAmount { get; }
    }
}
