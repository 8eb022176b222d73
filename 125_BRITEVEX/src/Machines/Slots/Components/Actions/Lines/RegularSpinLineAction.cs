/*
 * Shows the wins of a regular spin. A first pass blinks all winning lines under the win sound,
 * then blinks each line with its icon's sound; after that the same blinks repeat without sounds.
 * Per-line visuals come from an AnimationLinesDataItem, looked up in AnimationItems or built from
 * the line model. That item splits each win line into colored frames around its winning symbols
 * plus a white remainder. Subclasses can replace any piece through the virtual factory methods.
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

    public class RegularSpinLineAction : BaseAnimWinLineAction
    {
        /// <summary>
        /// Icon ids treated as wild when choosing which icon's sound plays for a line.
        /// </summary>
        public List<int> WildIcons { get; private set; }
        public Dictionary<ReelNetAPI.Line, AnimationLinesDataItem> AnimationItems { get; private set; }

        public RegularSpinLineAction(ReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<ReelNetAPI.Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            List<int> wildIcons,
            SoundPlayerNode sound)
            : base(engine, winLines, viewReels, lineModel, lineRenderer, config, sound, animation)
        {
            WildIcons = wildIcons;
            AnimationItems = new Dictionary<ReelNetAPI.Line, AnimationLinesDataItem>();
        }

        protected override AbstractIntervalAction Build()
        {

            // With no wins the result is a zero-length action, and nothing loops.
            if (WinLines.Length == 0)
            {
                return new EmptyIntervalAction(0.0f);
            }

            var allLineBlinkAction = AllLineBlinkAction();
            var allLineBlinkOneTimeActions = CreateAllLineBlinkOneTimeActions(allLineBlinkAction);
            // The same all-lines action instance opens both the one-time list and the looping
            // list.
            var allLineBlinkActions = new List<AbstractIntervalAction> {allLineBlinkAction};

            // Wins with LineIndex 0 get no single-line step. The other indices are one-based, as
            // CreateAnimationItem shows.
            foreach (var line in WinLines.Where(p => p.LineIndex != 0))
            {
                allLineBlinkOneTimeActions.Add(GetSingleLineWithSoundAction(line));
                allLineBlinkActions.Add(GetSingleLineWithoutSoundAction(line));
            }

            // The sounded pass runs once, then the silent series repeats; both are skippable
            // series.
            return new SeriesAction(new SkippableSeriesAction(allLineBlinkOneTimeActions),
                                     new RepeatInterval(new SkippableSeriesAction(allLineBlinkActions)));
        }

        protected virtual List<AbstractIntervalAction> CreateAllLineBlinkOneTimeActions(AbstractIntervalAction allLineBlinkAction)
        {
            return new List<AbstractIntervalAction>
            {
                new PlaySoundAction(WinSound),
                allLineBlinkAction,
                new StopSoundAction(WinSound)
            };
        }

        protected virtual AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            return new AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
        }

        protected virtual AbstractIntervalAction GetSingleLineWithoutSoundAction(ReelNetAPI.Line line)
        {
            return new SingleLineBlinkAction(Engine,
                WinLines,
                LineModel,
                LineRenderer,
                Config,
                Animation,
                GetAnimationItem(line));
        }

        protected virtual AbstractIntervalAction GetSingleLineWithSoundAction(ReelNetAPI.Line line)
        {
            return new SingleLineSoundBlinkAction(
                Engine,
                WinLines,
                LineModel,
                LineRenderer,
                Config,
                Animation,
                GetAnimationItem(line),
                WildIcons);
        }

        /// <summary>
        /// Returns an item placed in AnimationItems beforehand when one exists; otherwise a fresh
        /// item is built on every call.
        /// </summary>
        protected virtual AnimationLinesDataItem GetAnimationItem(ReelNetAPI.Line line)
        {
            AnimationLinesDataItem animArgs;
	        if (AnimationItems.TryGetValue(line, out animArgs))
            {
                return animArgs;
            }

            return CreateAnimationItem(line);
        }

	    protected virtual AnimationLinesDataItem CreateAnimationItem(ReelNetAPI.Line winLine, int wildIconIndex = -1)
	    {
		    var animationData = new AnimationLinesDataItem();

		    var winLineIndex = winLine.LineIndex - 1;
		    var excludedLine = LineModel.GetLineData(winLineIndex);
		    var color = LineModel.GetLine(winLineIndex).Line.Vertices[0].Color;
		    float lineWidth = LineModel.GetLine(winLineIndex).Line.Width;

		    int reelCount = Engine.ReelConfig.ReelCount;
		    // Symbol indices run row by row across the reels. With 5 reels, index 7 gives reel 2,
		    // row 1.
		    foreach (int symbolIndex in winLine.IconsIndexes)
		    {
			    int reelIndex = symbolIndex%reelCount;
			    int lineIndex = (symbolIndex - reelIndex)/reelCount;
			    // viewIndex is the icon id shown at that cell, taken from ViewReels.
			    int viewIndex = ViewReels[reelIndex][lineIndex];
			    {
				    animationData.IconsBatch.Add(new IconIndex(reelIndex, lineIndex, viewIndex));
			    }

			    // Each symbol gets a frame in the line's color. The frame's bound data is excluded
			    // from the running line data by PolylineExcluder.Exclude.
			    var lineData = LineModel.GetSymbolBoundLine(symbolIndex);

			    lineData.Color = color;
			    excludedLine = PolylineExcluder.Exclude(excludedLine, LineModel.GetSymbolBoundLineData(symbolIndex));
			    animationData.LinesBatch.Add(new ColoringLine(color, lineData.Line));
		    }

		    // Whatever remains of the line after all exclusions is added last, in white, at the
		    // line's original width.
		    animationData.LinesBatch.Add(new ColoringLine(Color.White,
			    new Monosyne.Graphics.Primitives.Polyline(excludedLine.Points, lineWidth)));

		    return animationData;
	    }
    }
}
