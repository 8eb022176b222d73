// Stand-in written from the program's callers: BRITEVEX.Contracts.Common.IAutomationAPI is used here but not held by this program.

namespace BRITEVEX.Contracts.Common
{
    public partial interface IAutomationAPI
    {
        event global::System.Func<string, string, string> Call;
    }
}
