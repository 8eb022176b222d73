/*
 * Carries the outcome of one ball drop: the ball just dropped, the balls still left, and the
 * rewards split into total, bucket and pin lists.
 */
using BRITEVEX.Pachinko.Service.Dto;
using BRITEVEX.Pachinko.Service.Model.Builder;

namespace BRITEVEX.Pachinko.Service.Model
{
    public class PachinkoDropBallModel
    {
        public readonly PachinkoBallModel DroppedBall;
        public readonly PachinkoBallModel[] RemainingBalls;
        public readonly PachinkoRewardModel[] TotalRewards;
        public readonly PachinkoRewardModel[] BucketRewards;
        public readonly PachinkoRewardModel[] PinRewards;

        public PachinkoDropBallModel(PachinkoBallModel droppedBall, PachinkoBallModel[] remainingBalls, PachinkoRewardModel[] totalRewards,
                                     PachinkoRewardModel[] bucketRewards, PachinkoRewardModel[] pinRewards)
        {
            DroppedBall = droppedBall;
            RemainingBalls = remainingBalls;
            TotalRewards = totalRewards;
            BucketRewards = bucketRewards;
            PinRewards = pinRewards;
        }

        /// <summary>
        /// The service returns this on every failed drop. DroppedBall is null here, so check it
        /// before reading its fields. Every array is empty rather than null.
        /// </summary>
        public static readonly PachinkoDropBallModel Empty = new PachinkoDropBallModel(null, new PachinkoBallModel[] { },
            new PachinkoRewardModel[] { }, new PachinkoRewardModel[] { }, new PachinkoRewardModel[] { });
    }
}
