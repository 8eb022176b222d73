/*
 * Base for sub-feature short models; the protected constructor means only subclasses and the
 * shared Empty instance create it.
 */
namespace BRITEVEX.PlayerProfile.UiCommon.Model
{
    public class PlayerProfileFeatureShortModelBase
    {
        public static PlayerProfileFeatureShortModelBase Empty = new PlayerProfileFeatureShortModelBase();
        
        protected PlayerProfileFeatureShortModelBase()
        {
        }
    }
}
