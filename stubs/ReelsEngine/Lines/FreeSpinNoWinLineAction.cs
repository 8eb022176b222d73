// Stand-in for the free-spin win action of machines without win lines (ReelsEngine.Lines.FreeSpinNoWinLineAction), written
// from its callers: it is the free-spin line action, but the wins are shown as colored outlines around each winning cell
// (one per distinct cell, colored by the cell's symbol) instead of drawn lines. With no wins only the free-spin no-win
// delay passes. It keeps the spin's view reels and the free-spins music for the actions built on it.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Actions.NoWinLines;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.Lines
{
    public class FreeSpinNoWinLineAction : global::BRITEVEX.Machines.Slots.Components.Actions.Lines.FreeSpinLineAction
    {
        // The spin's symbols per reel, top row first.
        protected readonly List<List<int>> _viewReels;

        // The free-spins music.
        protected readonly SoundPlayerNode FsSound;

        public FreeSpinNoWinLineAction(ReelEngine reelEngine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderObject, global::ReelsEngine.BaseGame.Config.ISpinConfig freeSpinConfig,
            SoundPlayerNode winSound, SoundPlayerNode fsSound)
            : base(reelEngine, winLines, lineModel, lineRenderObject, freeSpinConfig, winSound)
        {
            _viewReels = viewReels;
            FsSound = fsSound;
        }

        protected override IEnumerable<ColoringLine> GetColoringLines() =>
            NoWinLinesUtils.GetColoringLines(WinLines, _viewReels, Engine, LineModel);
    }
}
