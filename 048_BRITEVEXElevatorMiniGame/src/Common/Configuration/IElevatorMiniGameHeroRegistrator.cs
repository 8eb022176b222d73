/*
 * Single asynchronous operation that registers hero games and returns a Task of Unit.
 */
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.ElevatorMiniGame.Common.Configuration
{
    public interface IElevatorMiniGameHeroRegistrator
    {
        Task<Unit> RegisterHeroGames();
    }
}
