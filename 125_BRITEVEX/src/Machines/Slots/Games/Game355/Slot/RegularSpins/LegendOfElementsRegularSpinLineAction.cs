/*
 * Regular-spin line action whose all-lines blink is LegendOfElementsAllLineBlinkAction, which
 * blinks once and clears the lines afterwards.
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
    internal class LegendOfElementsRegularSpinLineAction : RegularSpinLineAction
    {
        public LegendOfElementsRegularSpinLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer,
            ISpinConfig config, string animation, List<int> wildIcons, SoundPlayerNode sound) 
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIcons, sound)
        {
        }

        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            // isRepeating is ignored; the game's blink action takes no repeat option.
            return new LegendOfElementsAllLineBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
        }
    }
}
