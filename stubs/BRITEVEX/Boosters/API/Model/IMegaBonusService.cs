// Stand-in written from the program's callers: BRITEVEX.Boosters.API.Model.IMegaBonusService is used here but not held by this program.

namespace BRITEVEX.Boosters.API.Model
{
    public partial interface IMegaBonusService
    {
        global::System.Threading.Tasks.Task<global::BRITEVEX.Boosters.API.Model.MegaBonusSettingsModel> GetMegaBonusSettings();
    }
}
