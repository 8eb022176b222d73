/*
 * Builds a full wild card game model from a server game description and the loaded album state.
 * Valid wedges become a map from rewarded card id to wedge id. Each album set is then matched
 * against that map, keeping only the cards it contains. The model is null when the description is
 * invalid, no wedge is usable, or no album card matches a wedge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Linq.Extras;
using Monosyne.Dev;
using Monosyne.Ext;
using SF.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Interactor
{
  internal class WildCardFullModelBuilder : IWildCardFullModelBuilder
  {
    /// <summary>
    /// Validation, wedge mapping and set matching each return null on failure, so no partial model
    /// is returned.
    /// </summary>
    [PublicAPI]
    public WildCardGameFullInfo Build( WildCardGameFullDto dto, AlbumState albumState )
    {
      if ( !IsDtoValid( dto ) )
        return null;

      var wedges = BuildWedges( dto );
      if ( wedges.IsNullOrEmpty() )
        return null;

      var sets = BuildSets( wedges, albumState );
      if ( sets.IsNullOrEmpty() )
        return null;

      // ExpiredAfterMs is relative, so it is added to the current UTC time in milliseconds. For
      // example, now 1,000,000 plus 60,000 gives 1,060,000. Without it the value stays 0, which
      // WildCardGameFullInfo reads as no expiration.
      var expirationTimestampUtc = 0L;
      if ( dto.ExpiredAfterMs.HasValue )
        expirationTimestampUtc = DateTime.UtcNow.ToUnixTimeTotalMilliseconds() + dto.ExpiredAfterMs.Value;

      return new WildCardGameFullInfo( dto.GameId, albumState.Id, sets, expirationTimestampUtc );
    }

    /// <summary>
    /// Sets are visited in album order and cards keep their order within each set. A set with no
    /// wedge-backed cards is left out, so the result can be an empty array.
    /// </summary>
    [CanBeNull]
    private WildCardSetInfo[] BuildSets( Dictionary<int, int> wedgesData, AlbumState albumState )
    {
      var result = new List<WildCardSetInfo>();
      foreach ( var set in albumState.Sets )
      {
        var setCards = set.Cards
          .Where( c => wedgesData.ContainsKey( c.Config.Id ) )
          .ToList();

        if ( setCards.IsNullOrEmpty() )
          continue;

        var wedges = setCards
          .Select( c => new WildCardWedgeInfo( wedgesData[ c.Config.Id ], c ) )
          .ToList();

        var wildCard = new WildCardSetInfo( set, wedges );

        result.Add( wildCard );
      }

      return result.ToArray();
    }

    /// <summary>
    /// Each wedge contributes through its first reward of type "goods" only, and only when that
    /// reward names a card with a positive id. Wedges failing any check are logged and skipped.
    /// </summary>
    [CanBeNull]
    private Dictionary<int, int> BuildWedges( WildCardGameFullDto dto )
    {
      var result = new Dictionary<int, int>();
      foreach ( var wedgeDto in dto.Wedges )
      {
        if ( wedgeDto.Rewards.IsNullOrEmpty() )
        {
          Log.Error( "Failed to build WildCardWedgeModel, because wedgeDto.rewards is null or empty" );
          continue;
        }

        var rewardGoods = wedgeDto.Rewards.FirstOrDefault( reward => reward.Type == "goods" );
        if ( rewardGoods == null )
        {
          Log.Error( "Failed to build WildCardWedgeModel, because wedgeDto.rewards not contains reward with type=goods" );
          continue;
        }

        if ( !IsRewardValid( rewardGoods ) )
          continue;

        // Keyed by card id, so a second wedge rewarding the same card makes Dictionary.Add throw
        // an ArgumentException.
        result.Add( rewardGoods.Info.SkuValue, wedgeDto.WedgeId );
      }

      return result;
    }

    [AssertionMethod]
    private bool IsRewardValid( WildCardWedgeRewardDto rewardGoods )
    {
      if ( rewardGoods.Info == null )
      {
        Log.Error( "Failed to build WildCardWedgeModel, because wedgeDto.info is null" );
        return false;
      }

      // SkuId values not defined in the enum map to SkuId.None and fail the card check.
      var skuId = ToRewardSkuId( rewardGoods.Info.SkuId );
      if ( skuId != SkuId.Card )
      {
        Log.Error( $"Failed to build WildCardWedgeModel, because wedgeDto.info.skuId={rewardGoods.Info.SkuId}" );
        return false;
      }

      if ( rewardGoods.Info.SkuValue <= 0 )
      {
        Log.Error( $"Failed to build WildCardWedgeModel, because wedgeDto.info.cardId={rewardGoods.Info.SkuValue}" );
        return false;
      }

      return true;
    }

    [AssertionMethod]
    private bool IsDtoValid( WildCardGameFullDto dto )
    {
      if ( dto == null )
      {
        Log.Error( "Failed to build WildCardGameFullModel, because WildCardGameFullDto is null" );
        return false;
      }

      if ( dto.GameId.IsNullOrEmpty() )
      {
        Log.Error( "Failed to build WildCardGameFullModel, because dto.gameId IsNullOrEmpty" );
        return false;
      }

      if ( dto.Wedges.IsNullOrEmpty() )
      {
        Log.Error( "Failed to build WildCardGameFullModel, because dto.wedges IsNullOrEmpty" );
        return false;
      }

      if ( dto.Info == null )
      {
        Log.Error( "Failed to build WildCardGameFullModel, because dto.info is null" );
        return false;
      }

      return true;
    }

    private SkuId ToRewardSkuId( long skuId )
    {
      if ( !Enum.IsDefined( typeof( SkuId ), skuId ) )
        return SkuId.None;

      return ( SkuId )skuId;
    }
  }
}
