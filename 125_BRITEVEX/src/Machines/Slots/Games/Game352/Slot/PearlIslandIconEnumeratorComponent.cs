/*
 * Supplies the reels from the start response with every icon replaced by FakeReelsReplacingIconId,
 * keeping each reel's length: a reel [3, 5, 1] becomes [10, 10, 10]. Copies are edited, so the
 * response lists stay as they were.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    class PearlIslandIconEnumeratorComponent : IconEnumeratorComponent
    {
        protected override List<List<int>> GetSpinedReels()
        {
            var result = new List<List<int>>();
            foreach (var reel in StartGameResponse.SpinedReels)
            {
                var replacedIconReel = new List<int>(reel);
                for (var positionIndex = 0; positionIndex < replacedIconReel.Count; positionIndex++)
                {
                    replacedIconReel[positionIndex] = PearlISlandConstants.FakeReelsReplacingIconId;
                }
                result.Add(replacedIconReel);
            }
            return result;
        }
    }
}
