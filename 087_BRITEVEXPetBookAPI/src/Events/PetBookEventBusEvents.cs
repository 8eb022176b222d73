namespace BRITEVEX.PetBook.API.Events
{
    public static class PetBookEventBusEvents
    {
        /// <summary>
        /// Most names carry the "BRITEVEX." prefix, but some below are unprefixed, so handlers have
        /// to match the exact string.
        /// </summary>
        public const string PetBookErrorOccured = "BRITEVEX.PetBookErrorOccured";
        /// <summary>
        /// Declare the Pet Book close event.
        /// </summary>
        public const string PetBookClosed = "BRITEVEX.PetBookClosed";

        /// <summary>
        /// Declare opening pet book event.
        /// </summary>
        public const string OpenPetBook = "BRITEVEX.OpenPetBook";

        public const string OpenPetBookAndPetStore = "BRITEVEX.OpenPetBookAndPetStore";

        /// <summary>
        /// Declare initializing pet book event.
        /// </summary>
        public const string InitializePetBook = "BRITEVEX.InitializePetBook";

        public const string PetBookInitialized = "BRITEVEX.PetBookInitialized";

        /// <summary>
        /// Declare opening pet store event.
        /// </summary>
        public const string OpenPetStore = "BRITEVEX.OpenPetStore";

        /// <summary>
        /// LootBoxOpened, GetDuplicates, GetAvailablePageServerIds and StartBonusFreeSpin have no
        /// prefix, so a subscriber must use these literals as written.
        /// </summary>
        public const string LootBoxOpened = "LootBoxOpened";

        /// <summary>
        /// Declare restoring the Page Complete Bonus event.
        /// </summary>
        public const string PetBookRestorePageCompleteBonus = "BRITEVEX.PetBookRestorePageCompleteBonus";

        /// <summary>
        /// The restore flow has three events: the request, then Started, then Finished.
        /// </summary>
        public const string PetBookRestorePageCompleteBonusFinished = "BRITEVEX.PetBookRestorePageCompleteBonusFinished";

        public const string PetBookRestorePageCompleteBonusStarted = "BRITEVEX.PetBookRestorePageCompleteBonusStarted";

        public const string PetBookBonusesStarted = "BRITEVEX.PetBookBonusesStarted";
        public const string PetBookBonusesFinished = "BRITEVEX.PetBookBonusesFinished";

        public const string GetDuplicates = "GetDuplicates";

        public const string GetAvailablePageServerIds = "GetAvailablePageServerIds";

        public const string InGameStoreClosed = "BRITEVEX.InGameStoreClosed";

        public const string StartBonusFreeSpinEvent = "StartBonusFreeSpin";
    }
}
