/*
 * Shows a scatter win. It first builds the scatter's yellow frames and icon entries, then plays
 * the win sound over a blink of all winning lines and stops it. Last, it blinks the scatter item
 * with an icon sound. The steps run once in a plain series, not repeated or skippable like the
 * regular-spin sequence. Each step comes from a virtual factory method, so subclasses can reshape
 * it.
 */
namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext.Actions;
    using global::ReelsEngine;
    using global::ReelsEngine.Lines;
    using ActionPlans = global::ReelsEngine.BaseGame.ActionPlans.Line;
    using ReelNetAPI = global::ReelsEngine.BaseGame.ReelNetAPI;
    using System.Collections.Generic;
    using System.Linq;
    using global::ReelsEngine.BaseGame;
    using global::ReelsEngine.BaseGame.Config;
    using Monosyne;
    using Sounds;
    using Monosyne.Scene.V3;
    using BRITEVEX.ReelsEngine;

    public class ScatterLineAction : BaseAnimWinLineAction
    {
        /// <summary>
        /// Sound stopped when the scatter entry is the only win.
        /// </summary>
        protected readonly SoundPlayerNode SpinSound;
        /// <summary>
        /// Icon ids that count as scatter icons.
        /// </summary>
        protected readonly IEnumerable<int> ScatterIcons;

        public ScatterLineAction(ReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<ReelNetAPI.Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            SoundPlayerNode winLinesSound,
            SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons)
            : base(engine, winLines, viewReels, lineModel, lineRenderer, config, winLinesSound, animation)
        {
            SpinSound = spinSound;
            ScatterIcons = scatterIcons;
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction>();
            var animationItem = CreateAnimationItem();

            // The spin sound is stopped only when no win has a LineIndex other than 0; otherwise
            // this action leaves it alone.
            if (WinLines.Count(p => p.LineIndex != 0) == 0)
            {
                actions.Add(CreateNoWinLinesExceptScatterAction());
            }

            actions.Add(new PlaySoundAction(WinSound));
            actions.Add(AllLinesBlinkAction());
            actions.Add(new StopSoundAction(WinSound));
            actions.Add(CreateSingleLineSoundBlinkAction(animationItem));

            return new SeriesAction(actions);
        }

        protected virtual AbstractIntervalAction CreateNoWinLinesExceptScatterAction()
        {
            return new StopSoundAction(SpinSound);
        }

        protected virtual AbstractIntervalAction CreateSingleLineSoundBlinkAction(AnimationLinesDataItem animationItem)
        {
            // Passing no wild ids makes every scatter icon a candidate for the sound, tried in
            // batch order.
            return new SingleLineSoundBlinkAction(Engine,
                WinLines,
                LineModel,
                LineRenderer,
                Config,
                Animation,
                animationItem,
                new int[0]);
        }

        protected virtual AbstractIntervalAction AllLinesBlinkAction()
        {
            return new AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
        }

        protected virtual AnimationLinesDataItem CreateAnimationItem()
        {
            var animationData = new AnimationLinesDataItem();

            int reelCount = Engine.ReelConfig.ReelCount;

            // The scatter line is the first LineIndex 0 win whose first cell shows a scatter icon.
            // That cell's row is index / reelCount: with 5 reels, index 12 is reel 2, row 2.
            var scatterLine = WinLines.FirstOrDefault(p => p.LineIndex == 0
                                                           && ScatterIcons.Contains(ViewReels[p.IconsIndexes.First()%reelCount][p.IconsIndexes.First()/reelCount]));

            if (scatterLine != null
                && scatterLine.IconsIndexes != null)
            {
                // Each scatter cell gets a yellow frame and an icon entry. When no win matches,
                // the item stays empty.
                foreach (int symbolIndex in scatterLine.IconsIndexes)
                {
                    animationData.LinesBatch.Add(new ColoringLine(Color.Yellow, LineModel.GetSymbolBoundLine(symbolIndex).Line));

                    int reelIndex = symbolIndex % reelCount;
                    int lineIndex = (symbolIndex - reelIndex) / reelCount;

                    int viewIndex = ViewReels[reelIndex][lineIndex];
                    animationData.IconsBatch.Add(new IconIndex(reelIndex, lineIndex, viewIndex));
                }
            }

            return animationData;
        }
    }
}
