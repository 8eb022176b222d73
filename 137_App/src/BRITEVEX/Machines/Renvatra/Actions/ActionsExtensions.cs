// Stand-in written from the program's callers: BRITEVEX.Machines.Renvatra.Actions.ActionsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Renvatra.Actions
{
    public static partial class ActionsExtensions
    {
        public static global::System.Collections.Generic.Stack<int> ToStack<TTElement>(this global::System.Linq.IOrderedEnumerable<TTElement> self) => default;
    }
}
