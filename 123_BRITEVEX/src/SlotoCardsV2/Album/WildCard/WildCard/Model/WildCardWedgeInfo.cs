/*
 * Links a wedge id to the state of the album card that the wedge rewards.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model
{
  public class WildCardWedgeInfo
  {
    public WildCardWedgeInfo( int wedgeId, CardState cardState )
    {
      WedgeId = wedgeId;
      CardState = cardState;
    }

    public int WedgeId { get; }
    public CardState CardState { get; }
  }
}
