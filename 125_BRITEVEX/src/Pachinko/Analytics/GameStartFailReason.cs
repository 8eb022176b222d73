/*
 * Start failure reasons numbered 0 to 3. The first two match GameResultFailedReason in name and
 * value.
 */
namespace BRITEVEX.Pachinko.Analytics
{
    public enum GameStartFailReason
    {
        CreationFlowStopped = 0000,
        AssetsFailedToLoad = 0001,
        StartGameRequestFailed = 0002,
        CantLoadBoardConfig = 0003,
    }
}
