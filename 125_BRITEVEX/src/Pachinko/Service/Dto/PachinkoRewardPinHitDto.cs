/*
 * Hit count for one pin, referenced by its pin id.
 */
namespace BRITEVEX.Pachinko.Service.Dto
{
    public class PachinkoRewardPinHitDto
    {
        public int id;
        public int hits;
    }
}
