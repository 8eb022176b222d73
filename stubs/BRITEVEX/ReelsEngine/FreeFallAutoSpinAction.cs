// Stand-in for the free-fall machines' auto-spin win action (BRITEVEX.ReelsEngine.FreeFallAutoSpinAction), written from its
// callers: the auto-spin line action (win sound, one blink of all the won lines, sound stop; with no wins only the no-win delay)
// that also keeps the spin's view reels and the free-spins music.
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.ReelsEngine
{
    public class FreeFallAutoSpinAction : global::BRITEVEX.Machines.Slots.Components.Actions.Lines.AutoSpinLineAction
    {
        // The spin's symbols per reel, top row first.
        protected readonly List<List<int>> ViewReels;

        // The free-spins music.
        protected readonly SoundPlayerNode FsSound;

        public FreeFallAutoSpinAction(global::ReelsEngine.ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            global::ReelsEngine.Lines.ILineModel lineModel, IReelsLinesObject lineRenderer, global::ReelsEngine.BaseGame.Config.ISpinConfig config,
            SoundPlayerNode winSound, SoundPlayerNode fsSound)
            : base(engine, winLines, lineModel, lineRenderer, config, winSound)
        {
            ViewReels = viewReels;
            FsSound = fsSound;
        }
    }
}
