/*
 * Fetches wild card data from the service, turns it into models through the two builders, and
 * forwards a play request. The full info call also loads the album named by the game so that
 * wedges can be matched to that album's cards.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service.Dto;
using BRITEVEX.SlotoCardsV2.API.Model;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Interactor
{
  internal class WildCardInteractor : IWildCardInteractor
  {
    private readonly IWildCardService _service;
    private readonly IWildCardBriefModelsBuilder _briefModelsBuilder;
    private readonly IWildCardFullModelBuilder _fullModelBuilder;
    private readonly ILoadAlbumCommand _loadAlbumCommand;

    public WildCardInteractor( IWildCardService service, IWildCardBriefModelsBuilder briefModelsBuilder, IWildCardFullModelBuilder fullModelBuilder, ILoadAlbumCommand loadAlbumCommand )
    {
      _service = service;
      _briefModelsBuilder = briefModelsBuilder;
      _fullModelBuilder = fullModelBuilder;
      _loadAlbumCommand = loadAlbumCommand;
    }

    /// <summary>
    /// An empty or missing games list yields an empty array here. Otherwise the brief builder
    /// decides the result.
    /// </summary>
    [PublicAPI]
    public async Task<WildCardGameBriefInfo[]> GetGames( )
    {
      var gameCollectionDto = await _service.GetGamesInfo();

      if ( gameCollectionDto.Games.IsNullOrEmpty() )
        return Array.Empty<WildCardGameBriefInfo>();

      return _briefModelsBuilder.Build( gameCollectionDto );
    }

    [PublicAPI]
    public async Task<WildCardGameFullInfo> GetGameFullInfo( string gameId )
    {
      var gameDto = await _service.GetGameFullInfo( gameId );

      // Only the first affected album is used. An id below MinimumSupportedAlbum returns null
      // before any album is loaded.
      var albumId = gameDto.Info.AffectedAlbums.FirstOrDefault();
      if ( albumId < SlotoCardsV2Settings.MinimumSupportedAlbum )
        return null;

      var albumState = await _loadAlbumCommand.Execute( albumId );

      var gameFullInfo = _fullModelBuilder.Build( gameDto, albumState );
      // Unlike the unsupported album case, a model that fails to build is reported as an
      // exception.
      if ( gameFullInfo == null )
        throw new NullReferenceException( "Failed to build WildCard games info." );

      return gameFullInfo;
    }

    public async Task<Unit> PlayGame( string gameId, int wedgeId )
    {
      await _service.PlayGame( gameId, wedgeId );

      return Unit.Nothing;
    }
  }
}
