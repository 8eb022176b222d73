/*
 * Result of one ball drop: the dropped ball, remaining balls, and total, pin and bucket rewards.
 */
namespace BRITEVEX.Pachinko.Service.Dto
{
    public class PachinkoDropBallDto
    {
        public PachinkoBallDto dropResult;
        public PachinkoBallDto[] remainingBalls;
        public PachinkoRewardsDto[] totalRewards;
        public PachinkoRewardsDto[] pinRewards;
        public PachinkoRewardsDto[] bucketRewards;
    }
}
