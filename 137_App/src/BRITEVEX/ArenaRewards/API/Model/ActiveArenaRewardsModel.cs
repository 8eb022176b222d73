namespace BRITEVEX.ArenaRewards.API.Model
{
    /// <summary>An active arena reward: its id and the bundle it grants.</summary>
    public class ActiveArenaRewardsModel
    {
        public ActiveArenaRewardsModel(string rewardId, string bundleId)
        {
            RewardId = rewardId;
            BundleId = bundleId;
        }

        public string RewardId { get; }

        public string BundleId { get; }
    }
}
