/*
 * Event name strings shared over the event bus. A sender and its receivers must use exactly the
 * same value.
 */
namespace BRITEVEX.SlotoHeroes.ModulesReferences
{
    public class ReferencesEventBusEvents
    {
        public const string PetBookClosed = "BRITEVEX.PetBookClosed";
        public const string CalculatedAvailablePrice = "BRITEVEX.CalculatedAvailablePrice";
        public const string OpenPetBookAndPetStore = "BRITEVEX.OpenPetBookAndPetStore";
        public const string PetBookRestorePageCompleteBonus = "BRITEVEX.PetBookRestorePageCompleteBonus";
    }
}
