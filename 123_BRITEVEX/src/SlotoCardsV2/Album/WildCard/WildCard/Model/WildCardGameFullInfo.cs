/*
 * Holds the built game: its id, album, matched sets and an absolute UTC expiry in milliseconds.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model
{
  internal class WildCardGameFullInfo
  {
    public WildCardGameFullInfo( string gameId, int albumId, IReadOnlyList<WildCardSetInfo> sets, long expirationTimestampUtc )
    {
      GameId = gameId;
      AlbumId = albumId;
      Sets = sets;
      ExpirationTimestampUtc = expirationTimestampUtc;
    }

    public string GameId { get; }
    public int AlbumId { get; }
    public IReadOnlyList<WildCardSetInfo> Sets { get; }
    public long ExpirationTimestampUtc { get; }
    /// <summary>
    /// 0, or any value at or below it, means the game has no expiration.
    /// </summary>
    public bool HasExpiration => ExpirationTimestampUtc > 0;
  }
}
