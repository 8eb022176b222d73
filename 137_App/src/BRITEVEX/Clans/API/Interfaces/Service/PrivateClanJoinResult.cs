// Stand-in written from the program's callers: BRITEVEX.Clans.API.Interfaces.Service.PrivateClanJoinResult is used here but not held by this program.

namespace BRITEVEX.Clans.API.Interfaces.Service
{
    public partial class PrivateClanJoinResult
    {
        public static global::BRITEVEX.Clans.API.Interfaces.Service.PrivateClanJoinResult Accepted { get; set; }
        public static global::BRITEVEX.Clans.API.Interfaces.Service.PrivateClanJoinResult ConnectionLost { get; set; }
        public static global::BRITEVEX.Clans.API.Interfaces.Service.PrivateClanJoinResult Declined { get; set; }
        public static global::BRITEVEX.Clans.API.Interfaces.Service.PrivateClanJoinResult Error { get; set; }
    }
}
