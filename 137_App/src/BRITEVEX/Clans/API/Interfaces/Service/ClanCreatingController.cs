// Stand-in written from the program's callers: BRITEVEX.Clans.API.Interfaces.Service.ClanCreatingController is used here but not held by this program.

namespace BRITEVEX.Clans.API.Interfaces.Service
{
    public partial class ClanCreatingController
    {
        public virtual void WithExistClanModel(global::BRITEVEX.Clans.API.Model.ClanModel clanModel) { }
    }
}
