/*
 * Reasons a game result failed, with explicit values 0 and 1.
 */
namespace BRITEVEX.Pachinko.Analytics
{
    public enum GameResultFailedReason
    {
        CreationFlowStopped = 0000,
        AssetsFailedToLoad = 0001,
    }
}
