/*
 * Converts a ShinyInfoDto, the type IShinyInfoService returns, into the ShinyInfo model.
 */
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Interactor
{
    internal interface IShinyInfoBuilder
    {
        ShinyInfo Build(ShinyInfoDto dto);
    }
}
