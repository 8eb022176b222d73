using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot {
    /// <summary>
    /// Static class that contain method Build 
    /// that contain instance of BottomLineCalculateSystem with UpdateOrder = 710
    /// </summary>
    public static class BottomLineCalculateSystemBuilder {
        public static BottomLineCalculateSystem Build(ReelEngine reelEngine) {
            // UpdateOrder 710 places this system before the render system at 910, so snapshots are
            // written before they are drawn.
            return new BottomLineCalculateSystem(reelEngine) {
                UpdateOrder = 710
            };
        }
    }
}
