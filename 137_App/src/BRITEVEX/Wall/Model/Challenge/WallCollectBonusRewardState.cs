// How collecting a post's reward ended: not yet collected, collected, or failed.
namespace BRITEVEX.Wall.Model.Challenge
{
    public enum WallCollectBonusRewardState
    {
        NotCollected,
        CollectSuccessful,
        CollectFailed
    }
}
