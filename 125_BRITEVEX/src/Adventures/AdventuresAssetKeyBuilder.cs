/*
 * Builds asset key strings for adventures by joining parts with underscores. For example, mission
 * "M1" and chapter 3 give "ADVENTURES_M1_3", and the custom icons for "M1" give
 * "ADVENTURES_MACHINE_ICONS_M1".
 */
namespace BRITEVEX.Adventures
{
    public static class AdventuresAssetKeyBuilder
    {
        public const string GenericMachineIconsAssetKey = "ADVENTURES_MACHINE_ICONS";

        private const string AdventuresPrefix = "ADVENTURES";

        public static string GetChapterAssetKey(string missionUID, int chapterId)
        {
            return $"{AdventuresPrefix}_{missionUID}_{chapterId}";
        }

        public static string GetCustomMachineIconsAssetKey(string missionUID)
        {
            return $"{GenericMachineIconsAssetKey}_{missionUID}";
        }
    }
}
