/*
 * Data holder for tutorial pages, each with an order id and image URL; pages starts empty, not
 * null.
 */
namespace BRITEVEX.Clans.Arena.Tutorial.Model
{
    public class ClanTutorialModel
    {
        public ClanTutorialPage[] pages = new ClanTutorialPage[0];
    }

    public class ClanTutorialPage
    {
        public int orderId;
        public string imageUrl;
    }
}
