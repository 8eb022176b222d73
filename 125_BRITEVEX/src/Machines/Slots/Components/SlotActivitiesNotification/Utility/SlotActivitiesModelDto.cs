/*
 * Mutable record of what has finished since the last request, shared by the notification component
 * and every predicate.
 */
namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;

public class SlotActivitiesModelDto
{
    /// <summary>
    /// Starts true, so popups count as finished before the first request. ResetData sets it to
    /// false.
    /// </summary>
    public bool AllPopupsFinished = true;
    public bool IsFreespinsEnd;
    public bool IsRespinsEnd;
    public int BonusGamesFinishedCount;
    public int MiniGamesFinishedCount;
    public bool HasModuleMiniGame;
    public bool IsReelsStopped;

    public void ResetData()
    {
        IsFreespinsEnd = false;
        IsRespinsEnd = false;
        BonusGamesFinishedCount = 0;
        MiniGamesFinishedCount = 0;
        HasModuleMiniGame = false;
        AllPopupsFinished = false;
        IsReelsStopped = false;
    }
}
