/*
 * Defines the string names of one trophies event bus event and its topic.
 */
namespace BRITEVEX.Trophies.Api.Events
{
    public static class TrophiesEventBusEvents
    {
        public const string GetTrophiesEligibleMachines = "GetTrophiesEligibleMachines";
    }

    public static class TrophiesEventBusTopics
    {
        public const string Trophies = "BRITEVEX.Trophies";
    }
}
