using BRITEVEX.ArenaRewards.API.Model.Enums;

namespace BRITEVEX.ArenaRewards.API.Model
{
    /// <summary>What collecting an arena reward gave: its items, how it went, and the server's error code (0 when none).</summary>
    public class ArenaRewardsListModel
    {
        public ArenaRewardsListModel(ArenaRewardCollectStatus status, long errorCode) : this(new ArenaRewardModel[0], status, errorCode)
        {
        }

        public ArenaRewardsListModel(ArenaRewardModel[] rewards, ArenaRewardCollectStatus status, long errorCode)
        {
            Rewards = rewards;
            Status = status;
            ErrorCode = errorCode;
        }

        public ArenaRewardModel[] Rewards { get; }

        public ArenaRewardCollectStatus Status { get; }

        public long ErrorCode { get; }

        /// <summary>The rewards the server collected (status 0).</summary>
        public ArenaRewardModel[] CollectedRewardModels() => System.Array.FindAll(Rewards, reward => reward.StatusCode == 0);
    }
}
