/*
 * Regular spin win animation for slots without drawn win lines, where each winning cell gets a
 * coloured bound line. Build plays the win sound over one pass of all lines, then shows in turn,
 * with sound, each line whose LineIndex is not 0. It then loops an all-lines blink plus the same
 * per-line actions without sound. CreateAnimationItem and CreateIconInfo turn cell indexes into
 * reel, row and icon data and pick each line's colour.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.NoWinLines
{
    internal class RegularSpinNoWinLineAction : RegularSpinLineAction
    {
        public RegularSpinNoWinLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, 
            IReelsLinesObject lineRenderer, ISpinConfig config, string animation, List<int> wildIcons, Monosyne.Scene.V3.SoundPlayerNode sound) :
            base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIcons, sound)
        {
        }

        protected override AbstractIntervalAction Build()
        {
            if (WinLines.Length == 0)
                return new EmptyIntervalAction();

            var actionsStart = new List<AbstractIntervalAction>()
            {
                new PlaySoundAction(WinSound),
                AllLineBlinkAction(false),
                new StopSoundAction(WinSound)
            };

            // Filled by the first lazy action and read by index in the repeating one, so the
            // per-line pass must be built before the loop; building the loop first would index an
            // empty list.
            var defaultActionsPart = new List<AbstractIntervalAction>();
            // Lines with LineIndex 0 are left out of both per-line passes.
            var lines = WinLines.Where(l => l.LineIndex != 0).ToList();

            return new SeriesAction(
                new SeriesAction(actionsStart),
                new GCFriendlyLazyAction(() =>
                {
                    var iteratedActions = new List<AbstractIntervalAction>();
                    for (var i = 0; i != lines.Count; i++)
                    {
                        // Copying into a local inside the loop gives each closure its own line;
                        // capturing i would make every lambda see the final value.
                        var line = lines[i];
                        var noSoundAction = new OnceFactoredLazyAction(() => GetSingleLineWithoutSoundAction(line));
                        // Stored so that the with-sound action can take it now and the repeat loop
                        // can reuse the same instance later.
                        defaultActionsPart.Add(noSoundAction);
                        iteratedActions.Add(new OnceFactoredLazyAction(() => GetSingleLineWithSoundAction(line, noSoundAction)));
                        
                    }
                    return iteratedActions.Count > 0
                        ? new SkippableSeriesAction(iteratedActions)
                        : (AbstractIntervalAction) new EmptyIntervalAction();
                }),
                new RepeatInterval(new OnceFactoredLazyAction(() =>
                {
                    // The loop body starts with a repeating all-lines blink, followed by the
                    // stored no-sound line actions in the same order as the first pass.
                    var iteratedActions = new List<AbstractIntervalAction>
                    {
                        AllLineBlinkAction()
                    };
                    for (var i = 0; i != lines.Count; i++)
                        iteratedActions.Add(defaultActionsPart[i]);

                    return iteratedActions.Count > 0
                        ? new SkippableSeriesAction(iteratedActions)
                        : (AbstractIntervalAction)new EmptyIntervalAction();
                }), 0)
            );
        }

        protected override AnimationLinesDataItem CreateAnimationItem(Line line, int wildIconIndex = -1)
        {
            var s = new AnimationLinesDataItem();

            var iconInfo = CreateIconInfo(WinLines, ViewReels);
            var iconList = line.IconsIndexes.Select(p => iconInfo[p].IconId).ToList();

            // The colour comes from the first non-wild icon; only an all-wild line uses its first
            // icon. For icons [wild, 3, 4] the colour is the one bound to icon 3.
            var lineColor = NoWinLinesUtils.GetBoundColor(iconList[0], LineModel);
            if (iconList.Any(p => !WildIcons.Contains(p)))
                lineColor = NoWinLinesUtils.GetBoundColor(iconList.First(p => !WildIcons.Contains(p)), LineModel);

            foreach (var e in line.IconsIndexes)
            {
                s.IconsBatch.Add(new IconIndex(iconInfo[e].ReelId, iconInfo[e].RowId, iconInfo[e].IconId, true));
                s.LinesBatch.Add(new ColoringLine(lineColor, LineModel.GetSymbolBoundLine(e).Line));
            }

            return s;
        }

        private AbstractIntervalAction GetSingleLineWithSoundAction(Line line, AbstractIntervalAction noSoundAction)
        {
            return new SingleLineSoundBlinkAction(Engine, WinLines, GetAnimationItem(line), WildIcons, noSoundAction);
        }

        protected override IEnumerable<ColoringLine> GetColoringLines()
        {
            // Coloured bound lines for every distinct win cell, built by the same helper that
            // ScatterNoWinLineAction uses.
            return NoWinLinesUtils.GetColoringLines(WinLines, ViewReels, Engine, LineModel);
        }

        protected virtual Dictionary<int, IconInfo> CreateIconInfo(IEnumerable<Line> winLines,
            IReadOnlyList<List<int>> viewReels)
        {
            // Distinct is required because ToDictionary throws on a duplicate key, which a cell
            // shared by two win lines would produce.
            var cellIndexes = winLines.SelectMany(p => p.IconsIndexes).Distinct().ToList();
            var reelCount = Engine.ReelConfig.ReelCount;

            // With 5 reels, cell 12 maps to reel 2, row 2, and its icon id is viewReels[2][2].
            return cellIndexes.Select(p => new IconInfo { OrdinalNumber = p, ReelId = p % reelCount, RowId = p / reelCount, IconId = viewReels[p % reelCount][p / reelCount] })
                .ToDictionary(p => p.OrdinalNumber, p => p);
        }
    }
}
