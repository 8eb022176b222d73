/*
 * Names of the saga's dynamic assets, templates for indexed asset names, and helpers that build
 * the numbered info page names. The caching service uses GetInfoPagesList to prefetch those pages.
 */
namespace BRITEVEX.Saga.Assets
{
    public class SagaDynamicAssets
    {
        public const string IslandStepsPositionsAssetName = "stepsConfigs";

        public const string IslandStepAssetTemplate = "step_{0}";

        public const string IslandIconAssetTemplate = "island_icon_{0}";

        public const string IslandBackground = "background";

        public const string LobbyIconImage = "lobbyIconImage";

        public const string LobbyIconTitle = "lobbyIconTitle";

        public const string StepPoints = "points";
        public const string StepPointsCompleted = "pointsCompleted";

        public const string IslandPoints = "pointsGeneric";

        public const string WorldMapConfig = "worldMapConfig";

        public const string PointsWidget = "pointsWidget";

        public const string EventIslandImage = "eventIslandImage";

        private const string InfoPageTemplate = "info_page_{0}";

        /// <summary>
        /// A count of 0 selects the default of six, so 0 gives info_page_1 to info_page_6 and 3
        /// gives info_page_1 to info_page_3. A negative count makes the array allocation throw
        /// OverflowException.
        /// </summary>
        public static string[] GetInfoPagesList(int count = 0)
        {
            var actualCount = count == 0 ? 6 : count;

            var result = new string[actualCount];

            for (var i = 0; i < actualCount; i++)
            {
                // The i + 1 offset makes the names 1-based, so there is no info_page_0.
                result[i] = GetInfoPage(i + 1);
            }

            return result;
        }

        public static string GetInfoPage(int number)
        {
            return string.Format(InfoPageTemplate, number);
        }
    }
}
