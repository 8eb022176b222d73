/*
 * Free-fall free-spin line action that, when there are wins, shows all coloring lines with a
 * single AllLinesOneBlinkAction built in its own Build override.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Actions;
using BRITEVEX.ReelsEngine;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Actions.LineActions
{
    internal class PearlIslandFreeFallFreeSpinOneBlinkLineAction : FreeFallFreeSpinLineAction
    {
        #region Constructors

        public PearlIslandFreeFallFreeSpinOneBlinkLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, SoundPlayerNode winSound, SoundPlayerNode fsSound)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, winSound, fsSound)
        {
        }

        #endregion

        #region Base methods

        protected override AbstractIntervalAction Build()
        {
            // With no win lines it only waits Config.NoWinDelay, converted to float for
            // DelayAction.
            if (WinLines.Length == 0)
            {
                return new DelayAction((float)Config.NoWinDelay);
            }
            // The lines come from the base's GetColoringLines and are passed to the one-blink
            // action with the engine, renderer and config.
            var coloringLines = GetColoringLines();
            return new AllLinesOneBlinkAction(Engine, coloringLines, LineRenderer, Config);
        }
        #endregion
    }
}
