// Stand-in written from the program's callers: Config.BlinkDuration is used here but not held by this program.

namespace Config
{
    public partial class BlinkDuration
    {
    }
}
