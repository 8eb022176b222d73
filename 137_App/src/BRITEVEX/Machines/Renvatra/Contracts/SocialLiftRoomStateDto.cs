// Stand-in written from the program's callers: BRITEVEX.Machines.Renvatra.Contracts.SocialLiftRoomStateDto is used here but not held by this program.

namespace BRITEVEX.Machines.Renvatra.Contracts
{
    public partial class SocialLiftRoomStateDto
    {
        public virtual dynamic users { get; set; }
    }
}
