/*
 * Shapes that the rules page asset deserializes into, later sorted by orderId.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Rules.Model
{
    public class PageDto
    {
        public int orderId;
        
        public string imageUrl;
    }
    
    public class RulesModel
    {
        public PageDto[] pages;
    }
}
