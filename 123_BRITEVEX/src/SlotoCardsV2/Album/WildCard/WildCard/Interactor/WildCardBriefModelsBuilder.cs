/*
 * Turns a server game collection into an array of brief game models that hold only each game id.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Linq.Extras;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service.Dto;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Interactor
{
  internal class WildCardBriefModelsBuilder : IWildCardBriefModelsBuilder
  {
    /// <summary>
    /// Returns null when the collection is null or has no games. Games with a null or empty id are
    /// logged and skipped, so every game being skipped gives an empty array rather than null.
    /// </summary>
    [PublicAPI]
    public WildCardGameBriefInfo[] Build( WildCardGamesBriefInfoDto gameCollectionDto )
    {
      if ( !HasWildGames( gameCollectionDto ) )
        return null;

      var result = new List<WildCardGameBriefInfo>();
      foreach ( var info in gameCollectionDto.Games )
      {
        if ( info.GameId.IsNullOrEmpty() )
        {
          Log.Error( "Failed to build WildCardGameBriefInfo, because WildCardGamesBriefInfoDto.GameId IsNullOrEmpty, skipping this game" );
          continue;
        }

        result.Add( new WildCardGameBriefInfo( info.GameId ) );
      }

      return result.ToArray();
    }

    /// <summary>
    /// Only a null collection is logged as an error. An empty or null game list returns false
    /// without a log.
    /// </summary>
    [AssertionMethod]
    private bool HasWildGames( WildCardGamesBriefInfoDto gameListDto )
    {
      if ( gameListDto == null )
      {
        Log.Error( $"Failed to build Array of {nameof( WildCardGameBriefInfo )}, because WildCardGamesBriefInfoDto is null" );
        return false;
      }

      if ( gameListDto.Games.IsNullOrEmpty() )
        return false;

      return true;
    }

    private static readonly Logger Log = LogManager.Default.GetLogger( nameof( WildCardBriefModelsBuilder ));
  }
}
