// Stand-in written from the program's callers: BRITEVEX.Boosters.API.Model.ISpecialBonusService is used here but not held by this program.

namespace BRITEVEX.Boosters.API.Model
{
    public partial interface ISpecialBonusService
    {
        global::System.Threading.Tasks.Task<global::BRITEVEX.Boosters.API.Model.SpecialBonusSettingsModel> GetSettings();
    }
}
