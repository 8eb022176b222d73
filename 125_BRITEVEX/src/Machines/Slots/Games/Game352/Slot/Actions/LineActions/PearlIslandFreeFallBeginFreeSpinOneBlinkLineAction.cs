/*
 * Builds the line animation for the response that begins free spins. All coloring lines blink
 * once, then the per-line sound blink from the base class plays. The base class's all-lines blink
 * is replaced by a single blink, and Build relies on that override as its first step.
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
    using global::ReelsEngine.BaseGame;
    using global::ReelsEngine.BaseGame.Config;
    using global::ReelsEngine.BaseGame.ReelNetAPI;
    using global::ReelsEngine.Lines;
    using Monosyne.Scene.V3;
    using BRITEVEX.ReelsEngine;

    #endregion

    internal class PearlIslandFreeFallBeginFreeSpinOneBlinkLineAction : FreeFallBeginFreeSpinLineAction
    {
        public PearlIslandFreeFallBeginFreeSpinOneBlinkLineAction(ReelEngine engine, List<List<int>> viewReels,
            IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer,
            ISpinConfig config, string animation, SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
        }

        protected override AbstractIntervalAction Build()
        {
            // The animation item is created once, when the plan is built, and not when the series
            // reaches its second step.
            var animationItem = CreateAnimationItem();

            // SeriesAction runs its children one after another, so the per-line sound blink waits
            // for the all-lines blink to finish.
            return new SeriesAction(
                AllLinesBlinkAction(),
                CreateSingleLineSoundBlinkAction(animationItem));
        }

        protected override AbstractIntervalAction AllLinesBlinkAction()
        {
            return new AllLinesOneBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
        }
    }
}
