/*
 * A bucket by index together with the rewards it holds.
 */
namespace BRITEVEX.Pachinko.Service.Dto
{
    public class PachinkoBucketDto
    {
        public int index;
        public PachinkoRewardsDto[] rewards;
    }
}
