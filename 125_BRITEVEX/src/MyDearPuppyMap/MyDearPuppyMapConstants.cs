/*
 * String constants naming the progress map feature and two bonus wheel game type identifiers.
 */
namespace BRITEVEX.MyDearPuppyMap
{
    public class MyDearPuppyMapConstants
    {
        public const string FeatureName = "MyDearPuppyProgressMap";
        public const string BonusWheelGameTypeId = "LucyCasinoWheel";
        public const string BonusWheelSlotoQuestGameTypeId = "LucyCasinoWheelSlotoQuest";
    }
}
