// Stand-in for BRITEVEX.Contracts.Common.ITouchHookBuilder (the framework's touch contract): makes a named touch hook.
namespace BRITEVEX.Contracts.Common
{
    public interface ITouchHookBuilder
    {
        ITouchHook Build(string name);

        /// <summary>As Build, for the given owner (125/Auctions' widget gives none).</summary>
        ITouchHook Build(string name, object owner) => Build(name);
    }
}
