// Stand-in written from the program's callers: BRITEVEX.CommonViews.Contracts.Command.BasicExecutionStrategies is used here but not held by this program.

namespace BRITEVEX.CommonViews.Contracts.Command
{
    public partial class BasicExecutionStrategies
    {
    }
}
