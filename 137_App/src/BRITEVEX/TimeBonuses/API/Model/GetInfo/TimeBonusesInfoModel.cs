// Written from the program's callers: what the time bonuses tell of their kinds (BRITEVEX.TimeBonuses.API.Model.GetInfo):
// for the lotto bonus, the days of play the premium draw's offer asks for.
namespace BRITEVEX.TimeBonuses.API.Model.GetInfo
{
    public class TimeBonusesInfoModel
    {
        public static readonly TimeBonusesInfoModel Empty = new TimeBonusesInfoModel(new LottoBonusInfoModel(0));

        public TimeBonusesInfoModel(LottoBonusInfoModel lottoBonus)
        {
            LottoBonus = lottoBonus;
        }

        public LottoBonusInfoModel LottoBonus { get; }
    }

    public class LottoBonusInfoModel
    {
        public LottoBonusInfoModel(int requiredNumberOfDays)
        {
            RequiredNumberOfDays = requiredNumberOfDays;
        }

        public int RequiredNumberOfDays { get; }
    }
}
