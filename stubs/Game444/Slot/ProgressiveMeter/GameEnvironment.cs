// Stand-in written from the program's callers: Game444.Slot.ProgressiveMeter.GameEnvironment is used here but not held by this program.

namespace Game444.Slot.ProgressiveMeter
{
    public partial class GameEnvironment
    {
    }
}
