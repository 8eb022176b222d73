// Stand-in written from the program's callers: AnimationPlayer.Contracts.ConfigComponent is used here but not held by this program.

namespace AnimationPlayer.Contracts
{
    public partial class ConfigComponent
    {
    }
}
