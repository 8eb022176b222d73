/*
 * Win presentation for auto-spin: with no winning lines it just waits NoWinDelay, otherwise it
 * plays the win sound, runs a single faded blink over the coloring lines of the winning paylines
 * and stops the sound. The sound is stopped only after the blink sequence completes, so its length
 * follows the blink length.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    /// <summary>
    /// AutoSpinLineAction
    /// </summary>
    public class AutoSpinLineAction : BaseWinLineAction
    {
        #region Constructors and Destructors

        public AutoSpinLineAction(ReelEngine engine,
                                  IEnumerable<Line> winLines,
                                  ILineModel lineModel,
                                  IReelsLinesObject lineRenderer,
                                  global::ReelsEngine.BaseGame.Config.ISpinConfig config,
                                  SoundPlayerNode winSound) : base(engine, winLines, lineModel, lineRenderer, config, winSound)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method creates a new action to be executed.
        /// </summary>
        /// <returns>
        /// Action to be executed.
        /// </returns>
        protected override AbstractIntervalAction Build()
        {
            // No wins still take NoWinDelay rather than finishing at once.
            if (WinLines.Length == 0)
            {
                return new DelayAction(Config.NoWinDelay);
            }
            return new SequenceInterval(new PlaySoundAction(WinSound),
                                        AllLineBlinkAction(true),
                                        new StopSoundAction(WinSound));
        }

        /// <summary>
        /// Virtual hook; fade true here makes the lines end transparent. The coloring lines are
        /// resolved when Build runs, from the WinLines entries with a nonzero LineIndex.
        /// </summary>
        protected virtual AbstractIntervalAction AllLineBlinkAction(bool fade)
        {
            return new AutoSpinAllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config, fade);
        }

        #endregion
    }
}
