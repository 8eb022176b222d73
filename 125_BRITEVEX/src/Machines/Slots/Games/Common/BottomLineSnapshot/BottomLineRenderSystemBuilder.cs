using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot {
    /// <summary>
    /// Static class that contain method Build
    /// that contain instance of BottomLineRenderSystem with UpdateOrder = 910
    /// </summary>
    public static class BottomLineRenderSystemBuilder {
        public static BottomLineRenderSystem Build(ReelEngine reelEngine, IDrawableSnapshot drawableSource, double offsetRatio = 0.6) {
            // UpdateOrder 910 runs this after the calculate system at 710. Lowering it below 710
            // makes the icons lag by a frame.
            return new BottomLineRenderSystem(reelEngine, drawableSource, offsetRatio) {
                UpdateOrder = 910
            };
        }
    }
}
