// Stand-in written from the program's callers: BRITEVEX.CommonViews.Contracts.Command.NoResponseException is used here but not held by this program.

namespace BRITEVEX.CommonViews.Contracts.Command
{
    public partial class NoResponseException : global::System.Exception
    {
    }
}
