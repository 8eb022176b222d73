// Stand-in for the framework's analytics names of feature dialogs (BRITEVEX.Analytics.FeaturesTracking.GameFeatureDialogTypes).
namespace BRITEVEX.Analytics.FeaturesTracking
{
    public static class GameFeatureDialogTypes
    {
        public const string ReceivedCards = "ReceivedCards";
        public const string CollectBonus = "CollectBonus";
        public const string None = "None";
        public const string BuyFunEggNest = "BuyFunEggNest";
        public const string BigEggNest = "BigEggNest";
        public const string SuperEgg = "SuperEgg";
    }
}
