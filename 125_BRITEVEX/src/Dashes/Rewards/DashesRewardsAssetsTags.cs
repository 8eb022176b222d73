namespace BRITEVEX.Dashes.Rewards
{
    public class DashesRewardsAssetsTags
    {
        public static string CollectPopup = "dashes_collect_popup";
    }
}
