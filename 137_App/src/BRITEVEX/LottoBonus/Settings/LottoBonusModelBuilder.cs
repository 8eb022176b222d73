// Written from the program's callers: 125/LottoBonus's module registers the lotto model builder
// (BRITEVEX.LottoBonus.Settings.ILottoBonusModelBuilder), which no file holds; the time bonuses service builds the lotto
// draws' models with it (as 125/MegaBonus's builder does for the mega bonus): the settings, a draw (empty when the server
// gave none).
using System.Linq;
using BRITEVEX.TimeBonuses.API.Model.LottoBonus.Settings;
using BRITEVEX.TimeBonuses.API.Model.LottoBonus.Shuffle;
using BRITEVEX.TimeBonuses.RemoteApi.Dto.LottoBonus;

namespace BRITEVEX.LottoBonus.Settings
{
    public interface ILottoBonusModelBuilder
    {
        LottoBonusSettingsModel BuildSettingsModel(LottoBonusSettingsDto dto);

        LottoBonusShuffleModel BuildShuffleModel(LottoBonusShuffleDto dto);
    }

    public class LottoBonusModelBuilder : ILottoBonusModelBuilder
    {
        public LottoBonusSettingsModel BuildSettingsModel(LottoBonusSettingsDto dto)
        {
            if (dto?.balls == null)
                return LottoBonusSettingsModel.Empty;

            return new LottoBonusSettingsModel(
                dto.balls.Select(b => new LottoBonusBallModel { BallId = b.id, ColorId = b.colorId, Multiplier = b.multiplier }).ToArray(),
                dto.winBallsCount, dto.trsMultiplier);
        }

        public LottoBonusShuffleModel BuildShuffleModel(LottoBonusShuffleDto dto)
        {
            if (dto?.winIds == null)
                return LottoBonusShuffleModel.Empty;

            return new LottoBonusShuffleModel(dto.bonusId, dto.specialBonusValue, dto.totalBonusWinValue, dto.trsBonusValue, dto.trsMultiplier, dto.winIds);
        }
    }
}
