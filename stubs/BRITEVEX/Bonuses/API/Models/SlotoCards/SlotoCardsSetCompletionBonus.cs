// Stand-in for the bonuses framework's bonus info of a completed card set (BRITEVEX.Bonuses.API.Models.SlotoCards): the
// set besides its album and round.
namespace BRITEVEX.Bonuses.API.Models.SlotoCards
{
    public class SlotoCardsSetCompletionBonus : SlotoCardsCompletionBonus
    {
        public int collectiblesSetId { get; set; }
    }
}
