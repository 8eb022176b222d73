// Stand-in for the auto-spin win action of machines without win lines that have wilds (BRITEVEX.ReelsEngine.AutoSpinNoWinLineWildsAction),
// written from its callers: when a win has a wild on one of its cells the wild animation is shown (once, with the free-spins
// music lowered around it), otherwise the plain outline blink of the auto-spin action.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.Actions.NoWinLines;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;

namespace BRITEVEX.ReelsEngine
{
    public class AutoSpinNoWinLineWildsAction : AutoSpinNoWinLineAction
    {
        private readonly List<int> _wilds;
        private readonly string _animation;
        private readonly List<int> _playedNonWilds;

        public AutoSpinNoWinLineWildsAction(global::ReelsEngine.ReelEngine reelEngine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderObject, global::ReelsEngine.BaseGame.Config.ISpinConfig config, SoundPlayerNode winSound, SoundPlayerNode fsSound,
            List<int> wildIcons, string animation, List<int> playedNonWilds = null)
            : base(reelEngine, viewReels, winLines, lineModel, lineRenderObject, config, winSound, fsSound)
        {
            _wilds = wildIcons ?? new List<int>();
            _animation = animation;
            _playedNonWilds = playedNonWilds;
        }

        protected override AbstractIntervalAction Build()
        {
            if (WinLines.Length != 0 && NoWinLinesUtils.IsWildOnWinLines(WinLines, ViewReels, _wilds))
            {
                var builder = new WildAnimationBuilder(Engine, LineRenderer, Config, LineModel, WinSound, WinLines, ViewReels, _wilds, _animation, _playedNonWilds, true);
                return new SeriesAction(
                    new LowSoundAction(FsSound),
                    builder.BuildWildAnimation(false),
                    new PlaySoundAction(FsSound));
            }

            return base.Build();
        }
    }
}
