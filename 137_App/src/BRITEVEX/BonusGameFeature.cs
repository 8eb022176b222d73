// The bonus game feature's bus names (BRITEVEX.BonusGame), written from its callers: its topic and the events it raises
// when the bonus game service or its resources are unavailable, as the bonus game's other subscribers spell them.

namespace BRITEVEX
{
    public static class BonusGameFeature
    {
        public const string NameSpace = "BRITEVEX.BonusGame";
        public const string BonusGameServiceUnavailableEventId = "BonusGameServiceUnavailable";
        public const string BonusGameResourcesUnavailableEventId = "BonusGameResourcesUnavailable";
    }
}
