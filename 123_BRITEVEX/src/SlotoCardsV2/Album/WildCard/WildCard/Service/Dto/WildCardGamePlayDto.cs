/*
 * Play response carrying a wedge id, which is -1 until assigned.
 */
namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service.Dto
{
    internal class WildCardGamePlayDto
    {
        public int WedgeId = -1;
    }
}
