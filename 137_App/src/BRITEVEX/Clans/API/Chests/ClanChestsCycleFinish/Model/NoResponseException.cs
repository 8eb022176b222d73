// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model.NoResponseException is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model
{
    public partial class NoResponseException
    {
    }
}
