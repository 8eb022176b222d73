/*
 * Holds the single topic name constant under which these hero game events are grouped.
 */
namespace BRITEVEX.HeroGameCore.Api.Events
{
    public static class HeroGameEventBusTopics
    {
        public const string HeroGame = "BRITEVEX.HeroGameCore";
    }
}
