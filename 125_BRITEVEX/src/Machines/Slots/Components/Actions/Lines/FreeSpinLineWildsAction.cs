/*
 * Free-spin win presentation that switches to a wild animation when a wild symbol sits on the
 * winning lines. It keeps the visible grid, wild ids, animation name and an optional list of
 * already played non-wild ids, and passes them all to WildAnimationBuilder; otherwise it falls
 * back to the plain free-spin blink.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.NoWinLines;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    internal class FreeSpinLineWildsAction : FreeSpinLineAction
    {
        private readonly string _animation;
        private readonly List<List<int>> _viewReels;
        private readonly List<int> _wilds;
        /// <summary>
        /// Optional; stays null when the caller passes nothing and is forwarded as such.
        /// </summary>
        private readonly List<int> _playedNonWilds;

        public FreeSpinLineWildsAction(ReelEngine engine,
                                       IEnumerable<Line> winLines,
                                       ILineModel lineModel,
                                       IReelsLinesObject lineRenderer,
                                       ISpinConfig config,
                                       SoundPlayerNode winSound,
                                       List<List<int>> viewReels,
                                       string animation,
                                       List<int> wilds,
                                       List<int> playedNonWilds = null)
        : base(engine, winLines, lineModel, lineRenderer, config, winSound)
        {
            _viewReels = viewReels;
            _animation = animation;
            _wilds = wilds;
            _playedNonWilds = playedNonWilds;
        }

        protected override AbstractIntervalAction Build()
        {
            // The length check comes first, so with no win lines the wild test is not run and the
            // base returns its NoWinDelay.
            if (WinLines.Length != 0 && NoWinLinesUtils.IsWildOnWinLines(WinLines, _viewReels, _wilds))
            {
                var wildAnimationBuilder = new WildAnimationBuilder(Engine, LineRenderer, Config, LineModel,
                    WinSound, WinLines, _viewReels, _wilds, _animation, _playedNonWilds, false);
                return wildAnimationBuilder.BuildWildAnimation();
            }
            // Sound, all-lines blink and stop-sound path inherited from FreeSpinLineAction.
            return base.Build();
        }
    }
}
