/*
 * Defines three event bus topic name constants. The last one uses a different prefix, so
 * subscribers must match the exact string.
 */
namespace BRITEVEX.PetBook.API.Events
{
    public static class PetBookEventBusTopics
    {
        public const string PetBookTopic = "BRITEVEX.PetBook";

        public const string InGameStoreTopic = "BRITEVEX.InGameStoreTopic";

        public const string BonusFreeSpinTopic = "Sm.BonusFreeSpin";
    }
}
