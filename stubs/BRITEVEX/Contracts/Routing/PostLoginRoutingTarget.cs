// Stand-in for the framework's post-login destinations (BRITEVEX.Contracts.Routing.PostLoginRoutingTarget): the lobby,
// or a machine.
namespace BRITEVEX.Contracts.Routing
{
    public enum PostLoginRoutingTarget
    {
        Lobby,
        Machine
    }
}
