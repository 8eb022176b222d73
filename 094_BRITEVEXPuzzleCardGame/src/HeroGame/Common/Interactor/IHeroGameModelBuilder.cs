/*
 * Internal builder that converts a HeroInfoDto into a HeroGameInfoModel, either one at a time or
 * as an array mapped to an array.
 */
using BRITEVEX.PuzzleCardGame.API.HeroGame.Model;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Service.Dto;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor
{
    internal interface IHeroGameModelBuilder
    {
        HeroGameInfoModel BuildHeroInfo(HeroInfoDto heroGameDto);
        HeroGameInfoModel[] BuildHeroesInfo(HeroInfoDto[] heroGameDto);
    }
}
