/*
 * Line model that draws no pay lines and no reel bounds. Those getters return one transparent
 * single-point line, and their counts are 0. It does keep closed white outlines for each symbol
 * bound, and it hands out one colour per icon from the first line of a colour sheet.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Graphics.Primitives;
using Monosyne.Polyline;
using ReelsEngine.Lines;
using Color = Monosyne.Color;

namespace BRITEVEX.Machines.Slots.NoWinLinesSlot
{
	public class NoWinLinesLineModel : ILineModel
	{
		/// <summary>
		/// Shared single-point placeholder, returned by every empty getter and for excluded icons.
		/// </summary>
		private readonly PolylinePoints EmptyPolylineData;
		private readonly ColoringLine EmptyLine;
		private ColoringLine[] _drawableSymbolsBound;
		private PolylineSheet _symbolsBoundData;
		private PolylinePoints _colorData;
		private List<int> _excludedIcons;

		public NoWinLinesLineModel(PolylineSheet symbolsBoundData, PolylineSheet colorData, float lineWidth, List<int> excludedIcons)
		{
			_excludedIcons = excludedIcons;
			_symbolsBoundData = symbolsBoundData;
			_colorData = colorData.Lines[0];
			// Symbol bounds are built as closed white polylines.
			_drawableSymbolsBound = MakeColoringLine(_symbolsBoundData, lineWidth, true);

			EmptyPolylineData = new PolylinePoints(new PolylinePoint[] { new PolylinePoint(Vector2D.Zero) });
			EmptyLine = new ColoringLine(Color.Transparent, new Polyline(EmptyPolylineData.Points, lineWidth, false));
		}

		private ColoringLine[] MakeColoringLine(PolylineSheet linesData, float lineWidth, bool isClosedLine)
		{
			var result = new ColoringLine[linesData.Lines.Length];
			for (var i = 0; i < linesData.Lines.Length; ++i)
			{
				result[i] = new ColoringLine(Color.White, new Polyline(linesData.Lines[i].Points, lineWidth, isClosedLine));
			}

			return result;
		}

		public ColoringLine GetLine(int index)
		{
			return EmptyLine;
		}

		public PolylinePoints GetLineData(int index)
		{
			return EmptyPolylineData;
		}

		public int LineCount
		{
			get { return 0; }
		}

		public virtual ColoringLine GetSymbolBoundLine(int index)
		{
			return _drawableSymbolsBound[index];
		}

		public PolylinePoints GetSymbolBoundLineData(int index)
		{
			return _symbolsBoundData.Lines[index];
		}

		public int SymbolBoundLineCount
		{
			get { return _drawableSymbolsBound.Length; }
		}

		public ColoringLine GetReelBoundLine(int index, int icon)
		{
			return EmptyLine;
		}

		public PolylinePoints GetReelBoundLineData(int reelIndex, int icon)
		{
			return EmptyPolylineData;
		}

		public int ReelBoundLineCount
		{
			get { return 0; }
		}

		public PolylinePoints GetColorData(int index)
		{
			// Excluded icons get the placeholder. Other icons get one colour point, wrapping by
			// modulo, so 5 colour points and index 7 give point 2.
			if (!_excludedIcons.Contains(index))
			{
				return new PolylinePoints(new PolylinePoint[]
				{
					_colorData.Points[index % _colorData.Points.Length]
				});
			}
			return EmptyPolylineData;
		}
	}
}
