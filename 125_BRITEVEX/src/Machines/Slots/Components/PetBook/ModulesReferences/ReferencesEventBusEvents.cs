namespace BRITEVEX.Machines.Slots.Components.PetBook.ModulesReferences
{
    /// <summary>
    /// Event names for the pet album and in-game store bus messages; values are matched as exact
    /// strings, so changing one breaks every publisher or subscriber using the literal.
    /// </summary>
    public class ReferencesEventBusEvents
    {
        public const string PetBookClosed = "SM.PetBookClosed";

        public const string OpenPetBook = "SM.OpenPetBook";
        public const string OpenPetBookAndPetStore = "SM.OpenPetBookAndPetStore";

        public const string InitializePetBook = "SM.InitializePetBook";
        public const string PetBookInitialized = "SM.PetBookInitialized";

        /// <summary>
        /// Store-only event; this component opens the store through OpenPetBookAndPetStore instead.
        /// </summary>
        public const string OpenPetStore = "SM.OpenPetStore";

        public const string PetBookErrorOccured = "SM.PetBookErrorOccured";
        public const string PetBookRestorePageCompleteBonus = "SM.PetBookRestorePageCompleteBonus";
        public const string PetBookRestorePageCompleteBonusFinished = "SM.PetBookRestorePageCompleteBonusFinished";
        public const string PetBookRestorePageCompleteBonusStarted = "SM.PetBookRestorePageCompleteBonusStarted";

        public const string PetBookBonusesStarted = "SM.PetBookBonusesStarted";
        public const string PetBookBonusesFinished = "SM.PetBookBonusesFinished";

        /// <summary>
        /// Request/response pair: CheckAvailablePrice is sent as a request,
        /// CalculatedAvailablePrice arrives as a separate notification.
        /// </summary>
        public const string CheckAvailablePrice = "SM.CheckAvailablePrice";
        public const string CalculatedAvailablePrice = "SM.CalculatedAvailablePrice";

        public const string CalculatedDiscount = "SM.CalculatedDiscount";
    }
}
