namespace BRITEVEX.InGameStore.Api.EventBus.PetStore
{
    public class PetStoreReferencesEvents
    {
        /// <summary>
        /// Unlike the others, these four names carry no "BRITEVEX." prefix, so senders must use them
        /// exactly as written.
        /// </summary>
        public const string GetDuplicates = "GetDuplicates";
        public const string GetAvailablePageServerIds = "GetAvailablePageServerIds";
        public const string LootBoxOpened = "LootBoxOpened";
        public const string GetWildRewards = "GetWildRewards";
        public const string PetBookErrorOccured = "BRITEVEX.PetBookErrorOccured";
        public const string OpenPetBookAndPetStore = "BRITEVEX.OpenPetBookAndPetStore";
    }

    public class PetStoreReferencesTopic
    {
        /// <summary>
        /// Pet book events travel on this topic rather than on InGameStoreTopic.
        /// </summary>
        public const string PetBookTopic = "BRITEVEX.PetBook";
    }
}
