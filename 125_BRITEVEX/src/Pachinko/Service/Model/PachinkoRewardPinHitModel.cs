/*
 * Records how many times the pin with this id was hit.
 */
namespace BRITEVEX.Pachinko.Service.Model
{
    public class PachinkoRewardPinHitModel
    {
        public readonly int Id;
        public readonly int Hits;

        public PachinkoRewardPinHitModel(int id, int hits)
        {
            Id = id;
            Hits = hits;
        }
    }
}
