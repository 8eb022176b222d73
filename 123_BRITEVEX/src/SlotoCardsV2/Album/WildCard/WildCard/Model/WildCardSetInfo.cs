/*
 * Pairs one album set's state with the wedges for the set's cards that the game can reward.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model
{
  public class WildCardSetInfo
  {
    public WildCardSetInfo( SetState state, IReadOnlyList<WildCardWedgeInfo> wedges )
    {
      State = state;
      Wedges = wedges;
    }

    public SetState State { get; }
    public IReadOnlyList<WildCardWedgeInfo> Wedges { get; }
  }
}
