// Stand-in for the framework's post-login router (BRITEVEX.Contracts.Routing.IPostLoginRouter): after login, the
// routers are asked by priority where the player goes first; Default leaves it to the next one.
using System.Threading.Tasks;

namespace BRITEVEX.Contracts.Routing
{
    public interface IPostLoginRouter
    {
        PostLoginRoutingPriority Priority { get; }

        Task<PostLoginRoutingModel> Execute();
    }
}
