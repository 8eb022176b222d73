/*
 * Helpers for no-win-line slots that map flat cell indexes to reel and row, pick colours for cell
 * bound lines from the line model, and detect wild icons on win lines. Cells are numbered row by
 * row, so reel is index % reel count and row is index / reel count.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using ReelsEngine;
using ReelsEngine.Lines;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Slots.NoWinLinesSlot;
using Color = Monosyne.Color;

namespace BRITEVEX.Machines.Slots.Components.Actions.NoWinLines
{
    public static class NoWinLinesUtils
    {
        public static IEnumerable<ColoringLine> GetColoringLines(IEnumerable<Line> winLines,
            List<List<int>> viewReels, ReelEngine engine, ILineModel lineModel)
        {
            var lines = new List<ColoringLine>();
            // Distinct gives each cell a single bound line even when several win lines share it.
            foreach (var c in winLines.SelectMany(p => p.IconsIndexes).Distinct().ToList())
            {
                var col = engine.ReelConfig.ReelCount;
                // With 5 reels, cell 7 is reel 2, row 1.
                var row = c/col;
                var boundColor = GetBoundColor(viewReels[c%engine.ReelConfig.ReelCount][row], lineModel);
                lines.Add(
                    new ColoringLine(boundColor,
                        lineModel.GetSymbolBoundLine(c).Line));
            }

            return lines;
        }

        public static Color GetBoundColor(int index, ILineModel lineModel)
        {
	        var modifiedLineModel = lineModel as NoWinLinesLineModel;
	        // Any line model other than NoWinLinesLineModel yields white.
	        if (modifiedLineModel == null)
		        return Color.White;

	        return modifiedLineModel.GetColorData(index).Points[0].Color;
        }

        public static bool IsWildOnWinLines(IEnumerable<Line> winLines, IReadOnlyList<List<int>> viewReels, IReadOnlyList<int> wilds)
        {
            // Uses viewReels.Count as the reel count, so viewReels must hold one list per reel.
            return winLines.Any(
                winLine =>
                    winLine.IconsIndexes.Any(
                        icon => wilds.Contains(viewReels[icon%viewReels.Count][icon/viewReels.Count])));
        }
    }
}
