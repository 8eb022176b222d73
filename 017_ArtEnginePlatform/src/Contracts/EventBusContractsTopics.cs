/*
 * Base topic to which handlers append "Machine" or "Platform".
 */
namespace ArtEngine.Platform.Contracts {
internal static class EventBusContractsTopics {
    public const string SMArtEngineTopic = "BRITEVEX.ArtEngine";
}
}
