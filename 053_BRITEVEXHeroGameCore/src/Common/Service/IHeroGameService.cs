/*
 * Calls to fetch all heroes or activate one. Both return the full heroes DTO.
 */
using System.Threading.Tasks;
using BRITEVEX.HeroGameCore.Common.Service.Dto;

namespace BRITEVEX.HeroGameCore.Common.Service
{
	internal interface IHeroGameService
	{
		Task<HeroesDto> GetHeroes();
		Task<HeroesDto> ActivateHero(int heroId);
	}
}
