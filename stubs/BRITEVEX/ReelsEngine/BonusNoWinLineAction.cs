// Stand-in for the bonus win action of machines without win lines (BRITEVEX.ReelsEngine.BonusNoWinLineAction), written from
// its callers: the bonus line action (win sound and vibration, blink of all the wins, sound stop, then the bonus symbols one
// by one) whose wins are colored outlines around the winning cells instead of drawn lines.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Actions.NoWinLines;
using BRITEVEX.SlotEventDispatcher;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;

namespace BRITEVEX.ReelsEngine
{
    public class BonusNoWinLineAction : global::BRITEVEX.Machines.Slots.Components.Actions.Lines.BonusLineAction
    {
        public BonusNoWinLineAction(global::ReelsEngine.ReelEngine reelEngine, ISlotEventDispatcher slotEventDispatcher, List<List<int>> viewReels,
            IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderObject, global::ReelsEngine.BaseGame.Config.ISpinConfig config,
            string animation, SoundPlayerNode winSound, List<int> bonusIcons)
            : base(reelEngine, slotEventDispatcher, viewReels, winLines, lineModel, lineRenderObject, config, animation, winSound, bonusIcons)
        {
        }

        protected override IEnumerable<ColoringLine> GetColoringLines() =>
            NoWinLinesUtils.GetColoringLines(WinLines, ViewReels, Engine, LineModel);
    }
}
