// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Model.Models
{
    /// <summary>One reel's stop, or one icon of a win line (its reel, row and icon).</summary>
    public class ReelResultModel
    {
        public ReelResultModel(int reelIndex, int stopPosition, string iconId)
        {
            ReelIndex = reelIndex;
            StopPosition = stopPosition;
            IconId = iconId;
        }

        public int ReelIndex { get; }
        public int StopPosition { get; }
        public string IconId { get; }
    }
}
