/*
 * Disposable holder of a cycle finish message cache. Models can be added one at a time, refreshed
 * asynchronously, or read and emptied in one call, and ReceivedNewMessage signals arrivals. It
 * also collects cycle rewards by id.
 */
using ApiCommunication.Network;
using BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Service
{
    public interface IClanChestsCycleFinishMessageService : IDisposable
    {
        void AddMessageToCache(ClanChestsCycleFinishModel model);
        ClanChestsCycleFinishModel[] GetAndClearMessageCache();
        event Action ReceivedNewMessage;
        Task RefreshMessageCache();
        Task CollectChestsCycleRewards(string rewardId);
    }
}
