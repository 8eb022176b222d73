/*
 * Chooses what an auto spin in the free-fall game shows for its win lines. With no winning lines
 * it returns only a pause of Config.NoWinDelay seconds. Otherwise it returns one blink of the
 * coloring lines from GetColoringLines.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Actions.LineActions
{
    #region using directives

    using System.Collections.Generic;
    using BRITEVEX.Machines.Slots.Components.Actions.Lines;
    using Machines.Slots.Components.Actions.Lines;
    using Machines.Slots.Games.Common.FreeFallComponents.Actions;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using global::ReelsEngine;
    using global::ReelsEngine.BaseGame.Config;
    using global::ReelsEngine.BaseGame.ReelNetAPI;
    using global::ReelsEngine.Lines;
    using Monosyne.Scene.V3;
    using BRITEVEX.ReelsEngine;

    #endregion

    internal class PearlIslandFreeFallAutoSpinOneBlinkAction : FreeFallAutoSpinAction
    {
        public PearlIslandFreeFallAutoSpinOneBlinkAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, SoundPlayerNode winSound, SoundPlayerNode fsSound)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, winSound, fsSound)
        {
        }

        protected override AbstractIntervalAction Build()
        {
            // An empty WinLines array goes straight to the delay, so no line renderer work is
            // started for that spin.
            if (WinLines.Length == 0)
            {
                return new BRITEVEX.AnimationActions.DelayAction((float)Config.NoWinDelay);
            }

            return new AutoSpinAllLinesOneBlinkAction(Engine, GetColoringLines(), LineRenderer, Config, false);
        }
    }
}
