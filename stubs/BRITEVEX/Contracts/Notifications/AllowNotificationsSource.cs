// Stand-in for the framework's places that ask the player to allow notifications
// (BRITEVEX.Contracts.Notifications.AllowNotificationsSource).
namespace BRITEVEX.Contracts.Notifications
{
    public enum AllowNotificationsSource
    {
        InTutorial,
        AfterBonus,
        LottoBonusPremiumShuffle,
        LevelUp,
        PurchaseCoins,
        PurchaseSuccess
    }
}
