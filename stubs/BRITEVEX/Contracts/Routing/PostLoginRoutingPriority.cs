// Stand-in for the framework's post-login routers' priorities (BRITEVEX.Contracts.Routing.PostLoginRoutingPriority).
namespace BRITEVEX.Contracts.Routing
{
    public enum PostLoginRoutingPriority
    {
        Default,
        Tutorial
    }
}
