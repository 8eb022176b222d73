// Written from the program's callers: the mega bonus settings service contract (BRITEVEX.MegaBonus.Api.Service),
// implemented by 125/MegaBonus's MegaBonusService; the machines' level-up popup reads the mega bonus settings from it.
using System.Threading.Tasks;
using BRITEVEX.MegaBonus.Api.Model;

namespace BRITEVEX.MegaBonus.Api.Service
{
    public interface IMegaBonusService
    {
        Task<MegaBonusSettingsModel> GetMegaBonusSettings();

        Task<MegaBonusSettingsModel> GetGoldenSpinSettings();
    }
}
