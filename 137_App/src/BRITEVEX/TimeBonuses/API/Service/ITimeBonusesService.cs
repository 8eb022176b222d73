// Written from the program's callers: the time bonuses service (BRITEVEX.TimeBonuses.API.Service): a bonus kind's
// settings (of a given configuration, or the current one) and playing a bonus of the kind, as the kind's models.
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.TimeBonuses.API.Model;

namespace BRITEVEX.TimeBonuses.API.Service
{
    public interface ITimeBonusesService
    {
        Task<TimeBonusesSettingsModel> GetSettings(BonusTypeId bonusType, long configurationId = -1);

        Task<TimeBonusesProcessModel> ProcessBonus(BonusTypeId bonusType);

        Task<BRITEVEX.TimeBonuses.API.Model.GetInfo.TimeBonusesInfoModel> GetInfo();
    }
}
