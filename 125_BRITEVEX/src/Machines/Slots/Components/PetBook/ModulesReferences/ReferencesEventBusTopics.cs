/*
 * Topic names for pet book events and in-game store events.
 */
namespace BRITEVEX.Machines.Slots.Components.PetBook.ModulesReferences
{
    public class ReferencesEventBusTopics
    {
        public const string PetBookTopic = "BRITEVEX.PetBook";
        public const string InGameStoreTopic = "BRITEVEX.InGameStoreTopic";
    }
}
