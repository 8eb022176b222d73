// Stand-in written from the program's callers: BRITEVEX.Machines.Renvatra.Actions.StreamingNode is used here but not held by this program.

namespace BRITEVEX.Machines.Renvatra.Actions
{
    public partial class StreamingNode
    {
    }
}
