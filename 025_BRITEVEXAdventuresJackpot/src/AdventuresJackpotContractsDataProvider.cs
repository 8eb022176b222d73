/*
 * Supplies two fixed name strings, an event and a topic, for requesting selected-chapter data.
 */
namespace BRITEVEX.AdventuresJackpot
{
    public static class AdventuresJackpotContractsDataProvider
    {
        public static string SelectedChapterEventName => "GetAdventuresData";
        public static string SelectedChapterTopicName => "BRITEVEX.Adventures";
    }
}
