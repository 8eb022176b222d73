// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model.ChestCycleFinishCollectError is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model
{
    public partial class ChestCycleFinishCollectError
    {
        public static long ChestCollectFailed { get; set; }
    }
}
