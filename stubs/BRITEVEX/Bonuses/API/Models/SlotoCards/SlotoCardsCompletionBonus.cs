// Stand-in for the bonuses framework's card album completion bonus info (BRITEVEX.Bonuses.API.Models.SlotoCards): the
// album and the album's round (run number) a completion bonus pays for.
namespace BRITEVEX.Bonuses.API.Models.SlotoCards
{
    public class SlotoCardsCompletionBonus : BonusInfoBase
    {
        public int collectiblesAlbumId { get; set; }
        public int collectiblesAlbumRunNumber { get; set; }
    }
}
