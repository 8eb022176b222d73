// Stand-in written from the program's callers: Machines.Networking.Model.PersonalJackpotKeysDto is used here but not held by this program.

namespace Machines.Networking.Model
{
    public partial class PersonalJackpotKeysDto
    {
    }
}
