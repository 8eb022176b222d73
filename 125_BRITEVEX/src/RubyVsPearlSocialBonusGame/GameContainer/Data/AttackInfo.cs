/*
 * Plain data holder pairing an integer trigger with an array of integer targets.
 */
namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data
{
    public class AttackInfo
    {
        public int trigger;
        public int[] targets;
    }
}
