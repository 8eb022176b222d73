// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.FreeFallAutoSpinAction is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class FreeFallAutoSpinAction
    {
        public FreeFallAutoSpinAction() { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction Build() => default;
        public virtual dynamic Engine { get; set; }
        public FreeFallAutoSpinAction(global::ReelsEngine.ReelEngine engine, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::System.Collections.Generic.IEnumerable<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::ReelsEngine.Lines.ILineModel lineModel, global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::Monosyne.Scene.V3.SoundPlayerNode winSound, global::Monosyne.Scene.V3.SoundPlayerNode fsSound) { }
        public virtual dynamic GetColoringLines() => default;
        public virtual dynamic LineRenderer { get; set; }
        public virtual dynamic WinLines { get; set; }
    }
}
