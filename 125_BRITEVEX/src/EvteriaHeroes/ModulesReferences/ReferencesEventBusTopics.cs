/*
 * Event bus topic name strings shared between modules.
 */
namespace BRITEVEX.SlotoHeroes.ModulesReferences
{
    public class ReferencesEventBusTopics
    {
        public const string PetBookTopic = "BRITEVEX.PetBook";
        public const string InGameStoreTopic = "BRITEVEX.InGameStoreTopic";
    }

}
