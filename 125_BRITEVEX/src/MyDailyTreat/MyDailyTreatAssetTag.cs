/*
 * Asset tag string for this feature's assets.
 */
namespace BRITEVEX.MyDailyTreat
{
    public static class MyDailyTreatAssetTag
    {
        public const string AssetTag = "my_daily_treat";
    }
}
