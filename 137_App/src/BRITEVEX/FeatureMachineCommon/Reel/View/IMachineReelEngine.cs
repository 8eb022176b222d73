// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;

namespace BRITEVEX.FeatureMachineCommon.Reel.View
{
    /// <summary>A reel's strip as its item slots scroll: the item each slot takes next, and where the reel stops.</summary>
    public interface IMachineReelEngine
    {
        void Initialize(IEnumerable<string> reelItems, int holdersCount, int visibleItemsCount);
        void Start();
        void Stop();

        /// <summary>The reel stops, after the loop items given, on the result's strip at the stop position.</summary>
        void SetResult(IEnumerable<string> finalReelItems, int stopPosition, int loopItemsCountBeforeStop);

        /// <summary>Whether the slots have taken all the items they stop on.</summary>
        bool IsReachStopItems();

        /// <summary>The item the next slot to scroll in shows.</summary>
        string NextItem();
    }
}
