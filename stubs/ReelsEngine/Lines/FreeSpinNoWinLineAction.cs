// Stand-in written from the program's callers: ReelsEngine.Lines.FreeSpinNoWinLineAction is used here but not held by this program.

namespace ReelsEngine.Lines
{
    public partial class FreeSpinNoWinLineAction
    {
        public FreeSpinNoWinLineAction() { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction Build() => default;
        public FreeSpinNoWinLineAction(dynamic reelEngine, dynamic viewReels, dynamic winLines, dynamic lineModel, dynamic lineRenderObject, dynamic freeSpinConfig, dynamic arg6, global::Monosyne.Scene.V3.SoundPlayerNode fsSound) { }
        public virtual global::ReelsEngine.Lines.ILineModel LineModel { get; set; }
        public virtual global::BRITEVEX.ReelsEngine.IReelsLinesObject LineRenderer { get; set; }
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode WinSound { get; set; }
        public virtual dynamic _viewReels { get; set; }
    }
}
