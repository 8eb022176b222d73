/*
 * Gives watermark code per-index access to reel engines and their configs and parameters, and
 * reports from a spin response which game fields were active, as an int array.
 */
using System.Collections.Generic;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common {
    public interface IIconWatermarksReelEngineProxy {
        int ReelEngineCount { get; }
        IReadOnlyList<IReelsConfig> AllReelEngineConfigs { get; }

        SlotParams GetSlotParams(int reelEngineIndex);

        IReadOnlyList<ReelEngine> AllReelEngines { get; }
        int[] GetWasActiveGameFields(SpinResponseEx response);
        string GetStartIconFrameId(int reelEngineIndex);

        string GetIconsHolderName(int reelEngineIndex);
    }
}
