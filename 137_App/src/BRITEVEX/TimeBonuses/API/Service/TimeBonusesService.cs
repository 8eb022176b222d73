// Written from the program's callers: the time bonuses service over the time bonuses server calls. The mega bonus
// kinds' settings are built by 125/MegaBonus's model builder, their spin read as the legacy spin answer; the star dice
// bonus's settings (joker multiplier) and roll (the legacy roll's fields with the bonus id); the lotto draws' settings
// (balls, balls won, loyalty multiplier) and draw, and the special bonus the balls multiply. Other kinds have no models
// here (null). The info: the lotto premium offer's days.
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.MegaBonus;
using BRITEVEX.MegaBonus.Api;
using BRITEVEX.MegaBonus.Api.Dto;
using BRITEVEX.TimeBonuses.API.Model;
using BRITEVEX.TimeBonuses.API.Model.GetInfo;
using BRITEVEX.LottoBonus.Settings;
using BRITEVEX.TimeBonuses.API.Model.SpecialBonus.Settings;
using BRITEVEX.TimeBonuses.API.Model.MegaBonus.Spin;
using BRITEVEX.TimeBonuses.API.Model.StarDiceBonus.Roll;
using BRITEVEX.TimeBonuses.API.Model.StarDiceBonus.Settings;
using BRITEVEX.TimeBonuses.RemoteApi.Contracts;
using BRITEVEX.TimeBonuses.RemoteApi.Dto.LottoBonus;

namespace BRITEVEX.TimeBonuses.API.Service
{
    public class TimeBonusesService : ITimeBonusesService
    {
        private readonly ITimeBonusesRemoteApi _api;
        private readonly IMegaBonusModelBuilder _megaBonusModelBuilder;
        private readonly ILottoBonusModelBuilder _lottoBonusModelBuilder;

        public TimeBonusesService(ITimeBonusesRemoteApi api, IMegaBonusModelBuilder megaBonusModelBuilder, ILottoBonusModelBuilder lottoBonusModelBuilder)
        {
            _lottoBonusModelBuilder = lottoBonusModelBuilder;
            _api = api;
            _megaBonusModelBuilder = megaBonusModelBuilder;
        }

        public static bool IsMegaBonus(BonusTypeId bonusType) =>
            bonusType == BonusTypeId.megaBonus || bonusType == BonusTypeId.goldenBonus || bonusType == BonusTypeId.Gold ||
            bonusType == BonusTypeId.MegaBonus || bonusType == BonusTypeId.GoldenSpin;

        private static bool IsStarDice(BonusTypeId bonusType) => bonusType == BonusTypeId.StarDiceBonus || bonusType == BonusTypeId.StarDice;

        private static bool IsLotto(BonusTypeId bonusType) => bonusType == BonusTypeId.LottoBonusFree || bonusType == BonusTypeId.LottoBonusPremium;

        public async Task<TimeBonusesSettingsModel> GetSettings(BonusTypeId bonusType, long configurationId = -1)
        {
            if (IsMegaBonus(bonusType))
                return _megaBonusModelBuilder.BuildMegaBonusSettingsModel(bonusType, await _api.GetSettings<MegaBonusSettingsDto>(bonusType, configurationId));
            if (IsStarDice(bonusType))
            {
                var settings = await _api.GetSettings<StarDiceBonusSettingsDto>(bonusType, configurationId);
                return settings == null ? StarDiceBonusSettingsModel.Empty : new StarDiceBonusSettingsModel(settings.jokerMultiplier);
            }
            if (IsLotto(bonusType))
            {
                return _lottoBonusModelBuilder.BuildSettingsModel(await _api.GetSettings<LottoBonusSettingsDto>(bonusType, configurationId));
            }
            if (bonusType == BonusTypeId.RoyalSpecialBonus || bonusType == BonusTypeId.SpecialBonus)
            {
                // One special bonus: the free draw names it RoyalSpecialBonus, the premium draw SpecialBonus.
                var settings = await _api.GetSettings<SpecialBonusSettingsDto>(BonusTypeId.RoyalSpecialBonus, configurationId);
                return settings == null ? SpecialBonusSettingsModel.Empty : new SpecialBonusSettingsModel(settings.bonusWinValue, settings.clubMultiplier, settings.prasMultiplier);
            }
            return null;
        }

        public async Task<TimeBonusesProcessModel> ProcessBonus(BonusTypeId bonusType)
        {
            if (IsMegaBonus(bonusType))
            {
                var spin = await _api.ProcessBonus<SpinMegaBonusResponse>(bonusType);
                return spin == null
                    ? MegaBonusSpinModel.Empty
                    : new MegaBonusSpinModel(spin.bonusId.ToString(), spin.winId, spin.megaBonusAmount, spin.likeBonusAmount, spin.likePercent,
                        spin.friendsBonusAmount, spin.friendsPercent, spin.totalAmount);
            }
            if (IsStarDice(bonusType))
            {
                var roll = await _api.ProcessBonus<StarDiceBonusRollDto>(bonusType);
                return roll == null
                    ? StarDiceBonusRollModel.Empty
                    : new StarDiceBonusRollModel(roll.bonusId, roll.winIndex, roll.winMultiplier, roll.baseAmount, roll.totalAmount);
            }
            if (IsLotto(bonusType))
            {
                return _lottoBonusModelBuilder.BuildShuffleModel(await _api.ProcessBonus<LottoBonusShuffleDto>(bonusType));
            }
            return null;
        }

        public async Task<TimeBonusesInfoModel> GetInfo()
        {
            var info = await _api.GetInfo<TimeBonusesInfoDto>();
            return info?.lottoBonus == null ? TimeBonusesInfoModel.Empty : new TimeBonusesInfoModel(new LottoBonusInfoModel(info.lottoBonus.requiredNumberOfDays));
        }

        private class TimeBonusesInfoDto
        {
            public LottoBonusInfoDto lottoBonus;
        }

        private class LottoBonusInfoDto
        {
            public int requiredNumberOfDays;
        }

        private class StarDiceBonusSettingsDto
        {
            public double jokerMultiplier;
        }

        /// <summary>A star dice roll as the server sends it (the legacy roll's fields, with the bonus to collect).</summary>
        private class StarDiceBonusRollDto
        {
            public string bonusId;
            public int winIndex;
            public double winMultiplier;
            public double baseAmount;
            public double totalAmount;
        }
    }
}
