/*
 * Asset tag constant for the social bonus panel.
 */
namespace BRITEVEX.SocialBonus.Common
{
    public static class SocialBonusAssetsTag
    {
        public const string SocialBonusPanel = "social_lift_bonus_panel";
    }
}
