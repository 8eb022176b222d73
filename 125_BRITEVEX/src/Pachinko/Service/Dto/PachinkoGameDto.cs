/*
 * Game state from the server: board id, balls, buckets and reward pins.
 */
namespace BRITEVEX.Pachinko.Service.Dto
{
    public class PachinkoGameDto
    {
        public string boardId;
        public PachinkoBallDto[] balls;
        public PachinkoBucketDto[] buckets;
        public PachinkoRewardPinDto[] pins;
    }
}
