/*
 * Upgrade data: an integer trigger with target items, each giving a position and multiplier.
 */
namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data
{
    public class UpgradeInfo
    {
        public int trigger;
        public UpgradeItem[] targets;
    }

    public class UpgradeItem
    {
        public int position;
        public int multiplier;
    }
}
