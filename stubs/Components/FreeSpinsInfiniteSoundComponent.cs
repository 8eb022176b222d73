// Stand-in written from the program's callers: Components.FreeSpinsInfiniteSoundComponent is used here but not held by this program.

namespace Components
{
    public partial class FreeSpinsInfiniteSoundComponent
    {
    }
}
