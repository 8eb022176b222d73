/*
 * Holds one ball's state, set once in the constructor: whether it dropped, its colour type, the
 * bucket it landed in (-1 when undropped, per the builder) and its pin hits.
 */
namespace BRITEVEX.Pachinko.Service.Model
{
    public class PachinkoBallModel
    {
        public readonly bool Dropped;
        public readonly BallType Type;
        public readonly int BucketIndex;
        public readonly PachinkoRewardPinHitModel[] PinHits;

        public PachinkoBallModel(bool dropped, BallType type, int bucketIndex, PachinkoRewardPinHitModel[] pinHits)
        {
            Dropped = dropped;
            Type = type;
            BucketIndex = bucketIndex;
            PinHits = pinHits;
        }
    }
}
