// Written from the program's callers (125's LevelUpModelBuilder): the special bonus's settings, whose value the level-up
// popup shows, read from the time bonuses service (the royal special bonus the lotto balls multiply).
using System.Threading.Tasks;
using BRITEVEX.Boosters.API.Model;
using BRITEVEX.Bonuses.API.Models;

namespace BRITEVEX.TimeBonuses.API.Service
{
    public class SpecialBonusService : ISpecialBonusService
    {
        private readonly ITimeBonusesService _timeBonusesService;

        public SpecialBonusService(ITimeBonusesService timeBonusesService)
        {
            _timeBonusesService = timeBonusesService;
        }

        public async Task<SpecialBonusSettingsModel> GetSettings()
        {
            var settings = (Model.SpecialBonus.Settings.SpecialBonusSettingsModel)await _timeBonusesService.GetSettings(BonusTypeId.RoyalSpecialBonus);
            return new SpecialBonusSettingsModel { SpecialBonusValue = settings.BonusWinValue };
        }
    }
}
