/*
 * Declares two builders that turn an AlbumStateDto, configs, shiny data and an iteration into an
 * AlbumState, one for each album of a regular and shiny pair.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    /// <summary>
    /// Builds the regular album's state, taking the ShinyAlbumState alongside the regular config.
    /// </summary>
    internal interface IShinyRegularAlbumStateBuilder
    {
        AlbumState Build(AlbumStateDto albumStateDto, AlbumConfig albumConfig,
            ShinyAlbumState shinyAlbumState, int iteration);
    }

    /// <summary>
    /// Builds the shiny album's state; it needs both the shiny and the regular AlbumConfig plus
    /// ShinyAlbumInfo.
    /// </summary>
    internal interface IShinyShinyAlbumStateBuilder
    {
        AlbumState Build(AlbumStateDto albumStateDto, AlbumConfig shinyAlbumConfig, AlbumConfig regularAlbumConfig, ShinyAlbumInfo shinyAlbumInfo, int iteration);
    }
}
