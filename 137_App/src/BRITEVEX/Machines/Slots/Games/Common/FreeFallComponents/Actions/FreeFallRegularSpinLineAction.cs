// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Actions.FreeFallRegularSpinLineAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Actions
{
    public partial class FreeFallRegularSpinLineAction
    {
        public FreeFallRegularSpinLineAction() { }
        public FreeFallRegularSpinLineAction(global::ReelsEngine.ReelEngine engine, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::System.Collections.Generic.IEnumerable<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::ReelsEngine.Lines.ILineModel lineModel, global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer, global::ReelsEngine.BaseGame.Config.ISpinConfig config, string animation, global::System.Collections.Generic.List<int> wildIcons, global::Monosyne.Scene.V3.SoundPlayerNode sound) { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetOneTimeActions(global::Monosyne.Actions.Interval.AbstractIntervalAction allLineBlinkAction) => default;
    }
}
