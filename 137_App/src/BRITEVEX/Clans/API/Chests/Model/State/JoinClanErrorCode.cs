// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.Model.State.JoinClanErrorCode is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.Model.State
{
    public partial class JoinClanErrorCode
    {
        public static long ClanHasNoSlots { get; set; }
        public static long MaxClanMembersReached { get; set; }
        public static long MinTierIsHigher { get; set; }
        public static long UserAlreadyInClan { get; set; }
        public static long UserRequestPending { get; set; }
    }
}
