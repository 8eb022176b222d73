/*
 * Event names paired with the topics in ReferencesEventBusTopics. PetBookComponent publishes
 * OpenPetBook, OpenPetBookAndPetStore, InitializePetBook, PetBookRestorePageCompleteBonus and
 * CheckAvailablePrice, and subscribes to the initialized, closed, error, restore, bonus, price and
 * discount events.
 */
namespace BRITEVEX.Machines.Slots.Components.PetBook.ModulesReferences
{
    public class ReferencesEventBusEvents
    {
        public const string PetBookClosed = "BRITEVEX.PetBookClosed";

        public const string OpenPetBook = "BRITEVEX.OpenPetBook";
        public const string OpenPetBookAndPetStore = "BRITEVEX.OpenPetBookAndPetStore";

        public const string InitializePetBook = "BRITEVEX.InitializePetBook";
        public const string PetBookInitialized = "BRITEVEX.PetBookInitialized";

        public const string OpenPetStore = "BRITEVEX.OpenPetStore";

        public const string PetBookErrorOccured = "BRITEVEX.PetBookErrorOccured";
        public const string PetBookRestorePageCompleteBonus = "BRITEVEX.PetBookRestorePageCompleteBonus";
        public const string PetBookRestorePageCompleteBonusFinished = "BRITEVEX.PetBookRestorePageCompleteBonusFinished";
        public const string PetBookRestorePageCompleteBonusStarted = "BRITEVEX.PetBookRestorePageCompleteBonusStarted";

        public const string PetBookBonusesStarted = "BRITEVEX.PetBookBonusesStarted";
        public const string PetBookBonusesFinished = "BRITEVEX.PetBookBonusesFinished";

        /// <summary>
        /// CheckAvailablePrice goes out as a request on the store topic and is answered with an
        /// AvailablePriceDto; CalculatedAvailablePrice carries the same DTO as a broadcast.
        /// </summary>
        public const string CheckAvailablePrice = "BRITEVEX.CheckAvailablePrice";
        public const string CalculatedAvailablePrice = "BRITEVEX.CalculatedAvailablePrice";

        public const string CalculatedDiscount = "BRITEVEX.CalculatedDiscount";
    }
}
