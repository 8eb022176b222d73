/*
 * Declares a reel item sequence: it is initialized with items, a count per round and a stop holder
 * index, then started and stopped, given final items and a stop position, stepped through with
 * NextItem, and checked for reaching the stop items.
 */
using System.Collections.Generic;

namespace BRITEVEX.AceMachine.Reel.View
{
    public interface IAceMachineReelEngine
    {
        void Initialize(IEnumerable<string> reelItems, int itemsCountPerRound, int stopHolderIndex);

        void Start();

        void Stop();

        void SetResult(IEnumerable<string> finalReelItems, int stopPosition, int loopItemsCountBeforeStop);

        string NextItem();

        bool IsReachStopItems();
    }
}
