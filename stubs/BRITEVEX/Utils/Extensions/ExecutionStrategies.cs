// Stand-in written from the program's callers: BRITEVEX.Utils.Extensions.ExecutionStrategies is used here but not held by this program.

namespace BRITEVEX.Utils.Extensions
{
    public partial class ExecutionStrategies
    {
    }
}
