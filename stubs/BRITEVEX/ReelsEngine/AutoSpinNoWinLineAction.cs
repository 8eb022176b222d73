// Stand-in for the auto-spin win action of machines without win lines (BRITEVEX.ReelsEngine.AutoSpinNoWinLineAction), written
// from its callers: the auto-spin line action (win sound, one blink, sound stop; with no wins only the no-win delay) whose wins
// are colored outlines around the winning cells (one per distinct cell, colored by its symbol) instead of drawn lines. It
// keeps the spin's view reels and the free-spins music for the actions built on it.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Actions.NoWinLines;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;

namespace BRITEVEX.ReelsEngine
{
    public class AutoSpinNoWinLineAction : global::BRITEVEX.Machines.Slots.Components.Actions.Lines.AutoSpinLineAction
    {
        protected readonly List<List<int>> ViewReels;
        protected readonly SoundPlayerNode FsSound;

        public AutoSpinNoWinLineAction(global::ReelsEngine.ReelEngine reelEngine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderObject, global::ReelsEngine.BaseGame.Config.ISpinConfig config, SoundPlayerNode winSound, SoundPlayerNode fsSound)
            : base(reelEngine, winLines, lineModel, lineRenderObject, config, winSound)
        {
            ViewReels = viewReels;
            FsSound = fsSound;
        }

        protected override IEnumerable<ColoringLine> GetColoringLines() =>
            NoWinLinesUtils.GetColoringLines(WinLines, ViewReels, Engine, LineModel);
    }
}
