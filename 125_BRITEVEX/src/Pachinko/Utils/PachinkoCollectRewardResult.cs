/*
 * Collect outcomes with explicit values: Success 0, NotCollected 1 and Fail 2.
 */
namespace BRITEVEX.Pachinko.Utils
{
    public enum PachinkoCollectRewardResult
    {
        Success = 0000,
        NotCollected = 0001,
        Fail = 0002
    }
}
