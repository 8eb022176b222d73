// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.FreeFallBeginFreeSpinLineAction is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class FreeFallBeginFreeSpinLineAction
    {
        public FreeFallBeginFreeSpinLineAction() { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction AllLinesBlinkAction() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction Build() => default;
        public virtual dynamic CreateAnimationItem() => default;
        public virtual dynamic CreateSingleLineSoundBlinkAction(dynamic animationItem) => default;
        public virtual dynamic Engine { get; set; }
        public FreeFallBeginFreeSpinLineAction(global::ReelsEngine.ReelEngine engine, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::System.Collections.Generic.IEnumerable<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::ReelsEngine.Lines.ILineModel lineModel, global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer, global::ReelsEngine.BaseGame.Config.ISpinConfig config, string animation, global::Monosyne.Scene.V3.SoundPlayerNode winLinesSound, global::Monosyne.Scene.V3.SoundPlayerNode spinSound, global::System.Collections.Generic.IEnumerable<int> scatterIcons) { }
        public virtual dynamic GetColoringLines() => default;
        public virtual dynamic LineRenderer { get; set; }
    }
}
