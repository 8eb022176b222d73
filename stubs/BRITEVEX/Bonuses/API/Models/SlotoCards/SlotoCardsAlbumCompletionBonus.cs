// Stand-in for the bonuses framework's bonus info of a completed card album (BRITEVEX.Bonuses.API.Models.SlotoCards).
namespace BRITEVEX.Bonuses.API.Models.SlotoCards
{
    public class SlotoCardsAlbumCompletionBonus : SlotoCardsCompletionBonus
    {
    }
}
