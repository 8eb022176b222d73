// Stand-in written from the program's callers: Machines.Contracts.SocialLiftRoomStateDto is used here but not held by this program.

namespace Machines.Contracts
{
    public partial class SocialLiftRoomStateDto
    {
    }
}
