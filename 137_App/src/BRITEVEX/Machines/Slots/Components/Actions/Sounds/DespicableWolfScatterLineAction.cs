// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.DespicableWolfScatterLineAction is used
// here but not held by this program. Game348's scatter win action in free spins: the scatter line action (win sound, blink of
// all the wins, the scatter symbols with their sound); it keeps the cells (reel, line) of the sticky wilds the spin kept from
// the one before, and the animator of the sticky icons.
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    internal class DespicableWolfScatterLineAction : global::BRITEVEX.Machines.Slots.Components.Actions.Lines.ScatterLineAction
    {
        protected readonly List<Point> SameWilds;
        protected readonly global::BRITEVEX.Machines.Slots.Games.Common.StickyIcons.StickyIconsAnimator WildActivator;

        public DespicableWolfScatterLineAction(ReelEngine reelEngine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderObject, ISpinConfig config, string animation, SoundPlayerNode winSound,
            SoundPlayerNode spinSound, List<int> scatterIcons, List<Point> sameWilds, global::BRITEVEX.Machines.Slots.Games.Common.StickyIcons.StickyIconsAnimator wildActivator)
            : base(reelEngine, viewReels, winLines, lineModel, lineRenderObject, config, animation, winSound, spinSound, scatterIcons)
        {
            SameWilds = sameWilds ?? new List<Point>();
            WildActivator = wildActivator;
        }
    }
}
