/*
 * Internal service with two asynchronous calls, one listing heroes and one activating a hero by
 * id, both yielding HeroesDto.
 */
using System.Threading.Tasks;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Service.Dto;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Service
{
    internal interface IHeroGameService
    {
        Task<HeroesDto> GetHeroes();
        Task<HeroesDto> ActivateHero(int heroId);
    }
}
