/*
 * Hands out road item views by level type and takes them back, as well as scroll containers. An
 * item comes either through a callback from RequestItemView or as a Task from Take, and both take
 * a cancellation token; GiveBack takes a level type too. Exceptions reach subscribers of the
 * Exception event.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Contract;

namespace BRITEVEX.LevelMap.MapPopup.ItemsProduction
{
    public interface ILevelMapItemsRepository : IDisposable
    {
        event Action<Exception> Exception;

        void RequestItemView(LevelMapLevelType itemType, Action<ILevelMapItem> callback, CancellationToken token);
        Task<ILevelMapItem> Take(LevelMapLevelType itemType, CancellationToken token);
        void GiveBack(LevelMapLevelType modelType, ILevelMapItem item);
        ILevelMapScrollContainer TakeContainer();
        void GiveBackContainer(ILevelMapScrollContainer containerNode);
    }
}
