/*
 * Exposes one public static string, not readonly, used as a feature-info identifier.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.FeatureInfo
{
    public static class ElevatorMiniGameFeatureInfo
    {
        public static string FeatureInfoId = "sloto_show";
    }
}
