// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service.ClanWallUnreadMessagesCounterController is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public partial class ClanWallUnreadMessagesCounterController
    {
    }
}
