/*
 * Single asynchronous registration call that completes with Unit.
 */
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Configuration
{
    public interface IHeroGameRegistrator
    {
        Task<Unit> RegisterHeroGames();    
    }
}
