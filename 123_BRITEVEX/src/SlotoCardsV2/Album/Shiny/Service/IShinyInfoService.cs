/*
 * Fetches shiny info as a ShinyInfoDto asynchronously, the input IShinyInfoBuilder.Build takes.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Service
{
    internal interface IShinyInfoService
    {
        Task<ShinyInfoDto> GetShinyInfo();
    }
}
