/*
 * Auto-spin line action that swaps the base all-lines blink for AutoSpinAllLinesOneBlinkAction.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.RegularSpins
{
    internal class LegendOfElementsAutoSpinLineAction : AutoSpinLineAction
    {
        public LegendOfElementsAutoSpinLineAction(ReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, 
            ISpinConfig config, SoundPlayerNode winSound) 
            : base(engine, winLines, lineModel, lineRenderer, config, winSound)
        {
        }

        protected override AbstractIntervalAction AllLineBlinkAction(bool fade)
        {
            // The fade argument is ignored; false is always passed to the one-blink action.
            return new AutoSpinAllLinesOneBlinkAction(Engine, GetColoringLines(), LineRenderer, Config, false);
        }
    }
}
