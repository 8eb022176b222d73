/*
 * Builds the win presentation for wild symbols, and for optional extra played symbols, on winning
 * lines. GetWildsAnimationData maps each win line's icon indexes to reel and row and keeps
 * positions whose symbol id qualifies. BuildStartAndStopWildsAnimations turns those positions into
 * parallel start and stop steps and takes the longest animation duration among them.
 * BuildWildAnimation runs the line blinking for that duration alongside the starts, then the
 * stops, and surrounds this with the win sound unless repeating. The view grid, win lines and
 * animation name are fixed at construction.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.Lines;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.NoWinLines;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.ReelsEngine;
using ReelNetAPI = global::ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    public class WildAnimationBuilder
    {
        private readonly ReelEngine _engine;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly ISpinConfig _config;
        private readonly ILineModel _lineModel;
        private readonly Monosyne.Scene.V3.SoundPlayerNode _winSound;
        private readonly IEnumerable<ReelNetAPI.Line> _winLines;
        private readonly List<List<int>> _viewReels;
        private readonly IReadOnlyList<int> _wilds;
        private readonly IReadOnlyList<int> _playedNonWilds;
        private readonly bool _noWinLines;
        private readonly string _animation;

        public WildAnimationBuilder(ReelEngine engine, IReelsLinesObject lineRenderer, ISpinConfig config, ILineModel lineModel, Monosyne.Scene.V3.SoundPlayerNode winSound, IEnumerable<ReelNetAPI.Line> winLines, 
            List<List<int>> viewReels, IReadOnlyList<int> wilds, string animation, IReadOnlyList<int> playedNonWilds = null, bool noWinLines = true)
        {
            _engine = engine;
            _lineRenderer = lineRenderer;
            _config = config;
            _lineModel = lineModel;
            _winSound = winSound;
            _winLines = winLines;
            _viewReels = viewReels;
            _wilds = wilds;
            _playedNonWilds = playedNonWilds;
            _noWinLines = noWinLines;
            _animation = animation;
        }

        /// <summary>
        /// isRepeating replaces the sound start and stop with empty actions, so the sequence keeps
        /// the same four steps.
        /// </summary>
        public AbstractIntervalAction BuildWildAnimation(bool isRepeating = true)
        {
            var winSequence = new AllLinesBlinkAction(_engine, GetColoringLines(), _lineRenderer, _config);
            float duration;
            AbstractIntervalAction animationStartActions;
            AbstractIntervalAction animationStopActions;
            // duration is the value read from the icons' actions and handed to
            // TimedIntervalAction; with no qualifying icons it stays 0.
            BuildStartAndStopWildsAnimations(out animationStartActions, out animationStopActions, out duration);
            var actions = new[]
            {
                isRepeating ? (AbstractIntervalAction) new EmptyIntervalAction() : new PlaySoundAction(_winSound),
                new ParallelInterval(
                    new TimedIntervalAction(winSequence, duration),
                    animationStartActions),
                animationStopActions,
                isRepeating ? (AbstractIntervalAction) new EmptyIntervalAction() : new StopSoundAction(_winSound),
            };
            return new SequenceInterval(actions);
        }

        /// <summary>
        /// The duration is the largest DurationInMilliseconds of the named action on the node
        /// IconModel returns for each symbol id (reel 0); e.g. 800 and 1200 give 1200. Icons
        /// lacking that action still get start and stop steps but do not affect the duration.
        /// </summary>
        public void BuildStartAndStopWildsAnimations(out AbstractIntervalAction startActions, out AbstractIntervalAction stopActions, out float duration)
        {
            duration = 0;
            var data = GetWildsAnimationData();
            var dataStart = new List<AbstractIntervalAction>();
            var dataStop = new List<AbstractIntervalAction>();
            foreach (var iconIndex in data.IconsBatch)
            {
                if (!iconIndex.IsAnimated)
                {
                    continue;
                }
                var icon = _engine.IconModel.Icon(0, iconIndex.DrawableIndex, true);
                AbstractAction action;
                // The icon is cast directly to ControlNode and its action to
                // AbstractIntervalAction, so a node or action of another type throws here.
                if (icon != null && ((Monosyne.Scene.V3.ControlNode)icon).Actions.TryGetValue(_animation, out action))
                {
                    var intervalAction = (AbstractIntervalAction)action;
                    if (intervalAction.DurationInMilliseconds > duration)
                    {
                        duration = intervalAction.DurationInMilliseconds;
                    }
                }
                // Positions are not deduplicated: a wild on two winning lines gets two start and
                // two stop steps at the same spot.
                dataStart.Add(StartAnimationOnIcon(iconIndex.Reel, iconIndex.Line));
                dataStop.Add(StopAnimationOnIcon(iconIndex.Reel, iconIndex.Line));
            }
            // Empty lists become EmptyIntervalAction, so both outputs are always usable actions.
            startActions = dataStart.Count > 0 ? new ParallelInterval(dataStart) : (AbstractIntervalAction) new EmptyIntervalAction();
            stopActions = dataStop.Count > 0 ? new ParallelInterval(dataStop) : (AbstractIntervalAction) new EmptyIntervalAction();
        }

        public AnimationLinesDataItem GetWildsAnimationData()
        {
            var res = new AnimationLinesDataItem();
            foreach (var line in _winLines)
            {
                foreach (var index in line.IconsIndexes)
                {
                    // IconsIndexes run row by row across the grid; with 5 reels, index 12 is reel
                    // 2, row 2.
                    var reel = index % _engine.ReelConfig.ReelCount;
                    var row = index / _engine.ReelConfig.ReelCount;
                    var drawableId = _viewReels[reel][row];
                    // A symbol qualifies if it is in the wild list or, when that list is given, in
                    // the played non-wild list.
                    var isWildIcon = _wilds.Contains(drawableId) || (_playedNonWilds != null && _playedNonWilds.Contains(drawableId));
                    if (isWildIcon)
                    {
                        res.IconsBatch.Add(new IconIndex(reel, row, drawableId, true));
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// The entity is fetched when the action runs, so it is whatever is stopped at that
        /// position then, not at build time.
        /// </summary>
        private AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                var iconObj = _engine.GetStopedEntity(reelIndex, lineIndex);
                _engine.StartAnimation(iconObj, _animation);
            }, true);
        }

        private AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                var iconObj = _engine.GetStopedEntity(reelIndex, lineIndex);
                _engine.StopAnimation(iconObj, _animation);
            }, true);
        }

        /// <summary>
        /// With _noWinLines the lines come from NoWinLinesUtils; otherwise line index 0 is dropped
        /// and each other index n maps to model line n - 1, e.g. index 3 uses GetLine(2).
        /// </summary>
        private IEnumerable<ColoringLine> GetColoringLines()
        {
            if (_noWinLines)
                return NoWinLinesUtils.GetColoringLines(_winLines, _viewReels, _engine, _lineModel);
            return _winLines.Where(line => line.LineIndex != 0).Select(line => _lineModel.GetLine(line.LineIndex - 1)).ToList();
        }
    }

}
