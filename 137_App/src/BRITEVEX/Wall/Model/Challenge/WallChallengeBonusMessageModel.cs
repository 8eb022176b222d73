// A challenge's bonus post: the challenge post with the reward's image, its SKU unit and id; once collected (or failed)
// it shows as acted on.
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.Wall.Model.Challenge
{
    public class WallChallengeBonusMessageModel : WallChallengeMessageModel
    {
        public WallChallengeBonusMessageModel(WallChallengeMessageModel challengeMessageModel, string skuIconUrl,
            BundleSkuUnitModel skuUnit, string rewardId)
            : base(challengeMessageModel.ChannelName, challengeMessageModel.TimestampMs, challengeMessageModel.MessageId,
                challengeMessageModel.UserModel, challengeMessageModel.ChallengeId, challengeMessageModel.ChallengeEndTimestampMs,
                challengeMessageModel.ChallengeExpireTimestampMs, challengeMessageModel.ChallengeAssetsModel,
                challengeMessageModel.MessageAssetsModel)
        {
            SkuIconUrl = skuIconUrl;
            SkuUnit = skuUnit;
            RewardId = rewardId;
        }

        public string SkuIconUrl { get; }

        public BundleSkuUnitModel SkuUnit { get; }

        public string RewardId { get; }

        public WallCollectBonusRewardState RewardState { get; private set; } = WallCollectBonusRewardState.NotCollected;

        public void RewardCollected(WallCollectBonusRewardState state)
        {
            RewardState = state;
        }

        public override WallInteractiveItemState State
        {
            get
            {
                switch (RewardState)
                {
                    case WallCollectBonusRewardState.CollectSuccessful:
                        return WallInteractiveItemState.ProcessedSuccessfully;
                    case WallCollectBonusRewardState.CollectFailed:
                        return WallInteractiveItemState.ProcessedWithError;
                    default:
                        return base.State;
                }
            }
        }
    }
}
