// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Actions.FreeFallFreeSpinLineAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Actions
{
    public partial class FreeFallFreeSpinLineAction
    {
        public FreeFallFreeSpinLineAction() { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction Build() => default;
        public virtual global::ReelsEngine.ReelEngine Engine { get; set; }
        public FreeFallFreeSpinLineAction(global::ReelsEngine.ReelEngine engine, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::System.Collections.Generic.IEnumerable<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::ReelsEngine.Lines.ILineModel lineModel, global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::Monosyne.Scene.V3.SoundPlayerNode winSound, global::Monosyne.Scene.V3.SoundPlayerNode fsSound) { }
        public virtual dynamic GetColoringLines() => default;
        public virtual global::BRITEVEX.ReelsEngine.IReelsLinesObject LineRenderer { get; set; }
        public virtual dynamic WinLines { get; set; }
    }
}
