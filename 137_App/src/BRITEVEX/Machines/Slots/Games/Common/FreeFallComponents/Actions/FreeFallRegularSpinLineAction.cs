// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Actions.FreeFallRegularSpinLineAction
// is used here but not held by this program. The free-fall machines' regular-spin win action: the regular-spin line action,
// whose first blink of all the won lines is wrapped (by GetOneTimeActions) in the win sound's play and stop.
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;

namespace BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Actions
{
    public class FreeFallRegularSpinLineAction : global::BRITEVEX.Machines.Slots.Components.Actions.Lines.RegularSpinLineAction
    {
        public FreeFallRegularSpinLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer, global::ReelsEngine.BaseGame.Config.ISpinConfig config, string animation,
            List<int> wildIcons, SoundPlayerNode sound)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIcons, sound)
        {
        }

        protected override List<AbstractIntervalAction> CreateAllLineBlinkOneTimeActions(AbstractIntervalAction allLineBlinkAction) =>
            new List<AbstractIntervalAction> { GetOneTimeActions(allLineBlinkAction) };

        /// <summary>The first blink of all the won lines, with what plays around it (the win sound).</summary>
        protected virtual AbstractIntervalAction GetOneTimeActions(AbstractIntervalAction allLineBlinkAction) =>
            new SequenceInterval(new PlaySoundAction(WinSound), allLineBlinkAction, new StopSoundAction(WinSound));
    }
}
