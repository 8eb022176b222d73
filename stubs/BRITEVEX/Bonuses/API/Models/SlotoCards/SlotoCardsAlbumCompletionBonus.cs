// Stand-in written from the program's callers: BRITEVEX.Bonuses.API.Models.SlotoCards.SlotoCardsAlbumCompletionBonus is used here but not held by this program.

namespace BRITEVEX.Bonuses.API.Models.SlotoCards
{
    public partial class SlotoCardsAlbumCompletionBonus
    {
        public virtual int collectiblesAlbumId { get; set; }
        public virtual int collectiblesAlbumRunNumber { get; set; }
    }
}
