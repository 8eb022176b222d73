// Stand-in for BRITEVEX.Contracts.Common.ITouchHookBuilder (the framework's touch contract): makes a named touch hook.
namespace BRITEVEX.Contracts.Common
{
    public interface ITouchHookBuilder
    {
        ITouchHook Build(string name);
    }
}
