/*
 * Free spin win action that switches to a wild animation when any win line crosses a wild icon,
 * and otherwise uses the plain FreeSpinNoWinLineAction behaviour. The free spins sound is lowered
 * for the wild animation and played again afterwards.
 */
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.NoWinLines
{
    internal class FreeSpinNoWinLineWildsAction : FreeSpinNoWinLineAction
    {
        private readonly SoundPlayerNode _fsSound;

        private readonly string _animation;
        private readonly List<int> _wilds;

        /// <summary>
        /// May be null; it is passed unchanged to WildAnimationBuilder.
        /// </summary>
        private readonly List<int> _playedNonWilds; 

        public FreeSpinNoWinLineWildsAction(ReelEngine engine, List<List<int>> viewReels,
            IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer,
            ISpinConfig config, SoundPlayerNode winSound, SoundPlayerNode fsSound, string animation,
            List<int> wilds,
            List<int> playedNonWilds = null)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, winSound, fsSound)
        {
            _fsSound = fsSound;

            _animation = animation;
            _wilds = wilds;
            _playedNonWilds = playedNonWilds;
        }

        protected override AbstractIntervalAction Build()
        {
            // Zero win lines, or no wild icon in any win-line cell, falls through to the base
            // Build.
            if (WinLines.Length != 0 && NoWinLinesUtils.IsWildOnWinLines(WinLines, _viewReels, _wilds))
            {
                // BuildWildAnimation(false) builds the wild animation as a single, non-repeating
                // pass.
                var builder = new WildAnimationBuilder(Engine, LineRenderer, Config, LineModel, WinSound, WinLines, _viewReels, _wilds, _animation, _playedNonWilds, true);
                // Order matters: the free spins sound is lowered before the wild animation and
                // restored with PlaySoundAction after it ends, so it stays low only while the
                // wilds play.
                return new SeriesAction(
                    new LowSoundAction(_fsSound),
                    builder.BuildWildAnimation(false), 
                    new PlaySoundAction(_fsSound));
            }

            return base.Build();
        }
    }
}
