// Stand-in for the boosters service contract (BRITEVEX.Boosters.API.Service): reads the player's active boosters again.
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Boosters.API.Service
{
    public interface IBoostersService
    {
        Task GetActiveBoosters(CancellationToken token);
    }
}
