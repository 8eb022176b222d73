/*
 * Plain data holder for one item with a position, team name, type name and integer value.
 */
namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data
{
    public class ItemDto
    {
        public int position;
        public string team;
        public string type;
        public int value;
    }
}
