/*
 * Server data for one ball: dropped flag, type, bucket index and pin hits.
 */
namespace BRITEVEX.Pachinko.Service.Dto
{
    public class PachinkoBallDto
    {
        public bool dropped;
        public string type;
        public int bucketIndex;
        public PachinkoRewardPinHitDto[] pins;
    }
}
