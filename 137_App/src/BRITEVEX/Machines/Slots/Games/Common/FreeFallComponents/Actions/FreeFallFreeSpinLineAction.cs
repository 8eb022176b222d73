// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Actions.FreeFallFreeSpinLineAction
// is used here but not held by this program. The free-fall machines' free-spin win action: the free-spin line action (win
// sound, all the won lines blink, sound stop; with no wins only the no-win delay), keeping the spin's view reels and the
// free-spins music.
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;

namespace BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Actions
{
    public class FreeFallFreeSpinLineAction : global::BRITEVEX.Machines.Slots.Components.Actions.Lines.FreeSpinLineAction
    {
        protected readonly List<List<int>> ViewReels;
        protected readonly SoundPlayerNode FsSound;

        public FreeFallFreeSpinLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer, global::ReelsEngine.BaseGame.Config.ISpinConfig config,
            SoundPlayerNode winSound, SoundPlayerNode fsSound)
            : base(engine, winLines, lineModel, lineRenderer, config, winSound)
        {
            ViewReels = viewReels;
            FsSound = fsSound;
        }
    }
}
