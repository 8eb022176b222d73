/*
 * Records which wedge, if any, was picked for a game.
 */
namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model
{
  internal class WildCardGamePlayInfo
  {
    /// <summary>
    /// -1 marks that no card has been chosen, which CardChosen checks.
    /// </summary>
    public const int InvalidWedgeId = -1;

    public WildCardGamePlayInfo( string gameId, int wedgeId )
    {
      GameId = gameId;
      WedgeId = wedgeId;
    }

    public string GameId { get; }
    public int WedgeId { get; }
    public bool CardChosen => WedgeId != InvalidWedgeId;
  }
}
