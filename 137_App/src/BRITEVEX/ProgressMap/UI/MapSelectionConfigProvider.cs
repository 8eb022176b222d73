// A map skin's settings, as its module gives them (in IMapSelectionConfigProvider's order); a list not given is empty.
namespace BRITEVEX.ProgressMap.UI
{
    /// <summary>
    /// Its properties have no setters, so a skin's settings stay fixed after construction.
    /// </summary>
    public class MapSelectionConfigProvider : IMapSelectionConfigProvider
    {
        /// <summary>
        /// Arguments map by position to the properties below. The three string arrays are stored as
        /// given, except that a null array becomes an empty one, so readers can enumerate them
        /// without null checks.
        /// </summary>
        public MapSelectionConfigProvider(bool writeToServer, string averageBetKey, string[] metricsKeys,
            string[] metricsMilestonesKeys, string[] boostsKeys, AutoSelectConfig autoSelectConfig)
        {
            CallChips = writeToServer;
            AverageBetKey = averageBetKey;
            IgnoreOpenMapAfterMiniGames = metricsKeys ?? new string[0];
            OpenMapBeforeMiniGames = metricsMilestonesKeys ?? new string[0];
            PublishStates = boostsKeys ?? new string[0];
            // AutoSelectConfig is kept as given and may be null.
            AutoSelectConfig = autoSelectConfig;
        }

        public bool CallChips { get; }

        public string AverageBetKey { get; }

        public string[] IgnoreOpenMapAfterMiniGames { get; }

        public string[] OpenMapBeforeMiniGames { get; }

        public string[] PublishStates { get; }

        public AutoSelectConfig AutoSelectConfig { get; }
    }
}
