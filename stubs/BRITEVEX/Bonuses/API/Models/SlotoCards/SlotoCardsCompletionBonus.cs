// Stand-in written from the program's callers: BRITEVEX.Bonuses.API.Models.SlotoCards.SlotoCardsCompletionBonus is used here but not held by this program.

namespace BRITEVEX.Bonuses.API.Models.SlotoCards
{
    public partial class SlotoCardsCompletionBonus
    {
        public virtual dynamic collectiblesAlbumId { get; set; }
        public virtual dynamic collectiblesAlbumRunNumber { get; set; }
    }
}
