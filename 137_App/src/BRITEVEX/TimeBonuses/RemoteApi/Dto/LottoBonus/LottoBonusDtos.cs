// Written from the program's callers: the lotto draws' time bonuses answers as the server sends them
// (BRITEVEX.TimeBonuses.RemoteApi.Dto.LottoBonus): the settings (balls, balls won, loyalty multiplier), a draw (the bonus
// to collect, the special bonus and full win, the loyalty share, the balls drawn), the special bonus the balls multiply.
using System.Collections.Generic;

namespace BRITEVEX.TimeBonuses.RemoteApi.Dto.LottoBonus
{
    public class LottoBonusSettingsDto
    {
        public LottoBonusBallDto[] balls;
        public int winBallsCount;
        public double trsMultiplier;
    }

    public class LottoBonusBallDto
    {
        public int id;
        public int colorId;
        public double multiplier;
    }

    public class LottoBonusShuffleDto
    {
        public string bonusId;
        public double specialBonusValue;
        public double totalBonusWinValue;
        public double trsBonusValue;
        public double trsMultiplier;
        public List<int> winIds;
    }

    public class SpecialBonusSettingsDto
    {
        public double bonusWinValue;
        public double clubMultiplier;
        public double prasMultiplier;
    }
}
