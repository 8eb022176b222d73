/*
 * Internal event name constants, grouped under comment headings.
 */
namespace BRITEVEX.PetBook.Contracts
{
    /// <summary>
    /// Each value is its constant name without the Notification suffix, for example "OpenPetBook".
    /// </summary>
    internal static class EventBusContractsEvents
    {
        //-- Under Core Module
        public const string GetWildItemRewardsNotification = "GetWildItemRewards";

        //-- Under Gifting
        public const string PagesDataUpdatedNotification = "PagesDataUpdated";
        public const string OpenPetBookNotification = "OpenPetBook";

        //-- Under PetBookInit
        public const string InitializePetBookByConfigNotification = "InitializePetBookByConfig";

        //-- Under PetBookStore
        public const string ShowInGameStoreDirectlyNotification = "ShowInGameStoreDirectly";

        //-- Integration
        public const string LootBoxPurchasedItemsNotification = "LootBoxPurchasedItems";
        /// <summary>
        /// The Integration group covers loot box purchases and creation plus a reward apply.
        /// </summary>
        public const string ApplySlotoHeroesRewardNotification = "ApplySlotoHeroesReward";
        public const string LootBoxCreatedNotification = "LootBoxCreated";
    }
}
