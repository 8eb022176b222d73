// Stand-in written from the program's callers: BRITEVEX.Bonuses.API.Models.SlotoCards.SlotoCardsSetCompletionBonus is used here but not held by this program.

namespace BRITEVEX.Bonuses.API.Models.SlotoCards
{
    public partial class SlotoCardsSetCompletionBonus
    {
        public virtual int collectiblesAlbumId { get; set; }
        public virtual int collectiblesAlbumRunNumber { get; set; }
        public virtual int collectiblesSetId { get; set; }
    }
}
