/*
 * Scatter win animation for slots without drawn win lines. Build splits the win lines into those
 * with LineIndex 0 and all others. It blinks the coloured bound lines of every win cell when any
 * other line won, then draws and blinks once the lines for LineIndex 0, and always ends by
 * clearing the renderer. AllLinesBlinkAnimation is a hook that subclasses can override.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.NoWinLines
{
	internal class ScatterNoWinLineAction : ScatterLineAction
    {
        /// <summary>
        /// Kept here to stop the spin sound; it is also passed to the base.
        /// </summary>
        private readonly SoundPlayerNode _spinSound;

        public ScatterNoWinLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
            _spinSound = spinSound;
        }

        protected override AbstractIntervalAction Build()
        {
            //No wins case
            if (WinLines.Length == 0)
                return new EmptyIntervalAction();

            var actions = new List<AbstractIntervalAction>();

            var hasPayLines = WinLines.Count(p => p.LineIndex == 0) > 0;
            var hasWinLines = WinLines.Count(p => p.LineIndex != 0) > 0;

            // When every win line has LineIndex 0, the spin sound is stopped and no win sound
            // plays. For lines [0] the sequence is: stop the spin sound, draw and blink once,
            // clear.
            if (!hasWinLines)
            {
                actions.Add(new StopSoundAction(_spinSound));
            }

            if (hasWinLines)
            {
                actions.Add(new PlaySoundAction(WinSound));
                AllLinesBlinkAnimation(actions);
                actions.Add(new StopSoundAction(WinSound));
            }

            if (hasPayLines)
            {
                // The LinesBatch from the base's argument-free CreateAnimationItem is drawn before
                // the single blink.
                actions.Add(AddDrawableLines(CreateAnimationItem().LinesBatch));
                actions.Add(new LineBlinkAction(LineRenderer, Config.BlinkDuration, 1, false));
            }

            // Added in every case, so no lines stay drawn after the sequence.
            actions.Add(new ClearLinesAction(LineRenderer));
            return new SeriesAction(actions);
        }

	    protected virtual void AllLinesBlinkAnimation(List<AbstractIntervalAction> actions)
	    {
		    actions.Add(new AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config));
	    }

		protected override IEnumerable<ColoringLine> GetColoringLines()
        {
            return NoWinLinesUtils.GetColoringLines(WinLines, ViewReels, Engine, LineModel);
	    }
    }
}
