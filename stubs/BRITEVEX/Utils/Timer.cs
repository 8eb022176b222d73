// Stand-in written from the program's callers: BRITEVEX.Utils.Timer is used here but not held by this program.

namespace BRITEVEX.Utils
{
    public partial class Timer
    {
    }
}
