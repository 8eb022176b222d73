/*
 * Turns service DTOs into API models. The activator uses BuildExternalGameInfo and BuildHeroesInfo
 * on the same activation response.
 */
using BRITEVEX.HeroGameCore.Api.Config;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Common.Service.Dto;

namespace BRITEVEX.HeroGameCore.Common.ModelBuilder
{
	internal interface IHeroGameModelBuilder
	{
		ExternalGameInfo BuildExternalGameInfo(int heroId, HeroesDto heroesDto);
		HeroGameInfo BuildHeroInfo(HeroInfoDto heroGameDto);
		HeroGameInfo[] BuildHeroesInfo(HeroInfoDto[] heroGameDto);
	}
}
