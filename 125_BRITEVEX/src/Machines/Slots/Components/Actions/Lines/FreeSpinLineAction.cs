/*
 * Win presentation in free spins: with no winning lines it waits NoWinDelay, otherwise it plays
 * the win sound, blinks all winning paylines with the configured duration and iterations, and
 * stops the sound afterwards.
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
    /// FreeSpinLineAction
    /// </summary>
    public class FreeSpinLineAction : BaseWinLineAction
    {
        #region Constructors and Destructors

        public FreeSpinLineAction(ReelEngine engine,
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
            // If every win line has LineIndex 0 this list is empty, the blink becomes an empty
            // action and the sound is started and stopped back to back.
            var coloringLines = GetColoringLines();
            return new SequenceInterval(new PlaySoundAction(WinSound),
                                        AllLineBlinkAction(coloringLines),
                                        new StopSoundAction(WinSound));
        }

        /// <summary>
        /// Virtual hook so subclasses can replace the blink while keeping the sound around it.
        /// </summary>
        protected virtual AbstractIntervalAction AllLineBlinkAction(IEnumerable<ColoringLine> lines)
        {
            return new AllLinesBlinkAction(Engine, lines, LineRenderer, Config);
        }

        #endregion
    }
}
