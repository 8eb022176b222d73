// The chests server's error codes for collecting a finished cycle's reward (123's ClanChestsCycleFinishMessageService
// reads a failed collect under ChestCollectFailed; its API allows that code, 2860002, in the collect's answer).
namespace BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model
{
    public enum ChestCycleFinishCollectError : long
    {
        ChestCollectFailed = 2860002
    }
}
