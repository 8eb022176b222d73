/*
 * Computes line endpoints for lines described by CellsMD, where each entry is a pair of reel and
 * row, so a line can run horizontally or vertically. The first and last cells decide which slot
 * edge each endpoint lies on. The cells are used without the per-reel offset, because
 * PrepareCellsOffset does nothing here.
 */
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.Lines;
using ReelsEngine.Util;
using static ArtEngine.Core.ArtEngine.GeometryComponentExtend;

namespace BRITEVEX.Machines.Slots.LineAllocator.Configs
{
	/// <summary>
	/// Each CellsMD entry is read with the reel at index 0 and the row at index 1.
	/// </summary>
	internal static class MultiDirectionalExtentions
	{
		private const int ReelPositionInArray = 0;
		private const int LinePositionInArray = 1;

		public static int GetReel(this int[] cell)
		{
			return cell[ReelPositionInArray];
		}

		public static int GetLine(this int[] cell)
		{
			return cell[LinePositionInArray];
		}
	}

	internal class MultiDirectionalInternalLineConfig : InternalLineConfig
	{
		public MultiDirectionalInternalLineConfig(ContainerNode scene, ReelsConfig reelsConfig, InputConfig config) : base(scene, reelsConfig, config)
		{
		}

		protected override void PrepareCellsOffset(int line)
		{
		}

		protected override Vector2D GetStartPoint(InputConfig config, ReelsConfig reelsConfig, int line)
		{
			const int firstReel = 0;
			const int lastLine = 0;
			const int lastReel = 0;

			// When the first and last cells are on the same reel, the line is vertical and starts
			// on the top edge at that reel's centre X.
			if (config.Lines[line].CellsMD.First().GetReel() == config.Lines[line].CellsMD.Last().GetReel())
			{
				return new Vector2D(GetLineX(reelsConfig, config.Lines[line].CellsMD[firstReel]), 0);
			}

			// A first cell on reel 0 starts on the left edge. One in row 0 starts on the top edge,
			// and any other starts on the bottom edge.
			if (config.Lines[line].CellsMD[firstReel].GetReel() == lastReel)
			{
				return new Vector2D(0, GetLineY(reelsConfig, config.Lines[line].CellsMD[firstReel]));

			}

			if (config.Lines[line].CellsMD[firstReel].GetLine() == lastLine)
			{
				return new Vector2D(GetLineX(reelsConfig, config.Lines[line].CellsMD[firstReel]), 0);
			}

			return new Vector2D(GetLineX(reelsConfig, config.Lines[line].CellsMD[firstReel]), reelsConfig.SlotSize.Height);
		}

		protected override Vector2D GetEndPoint(InputConfig config, ReelsConfig reelsConfig, int line)
		{
			var lastIndex = (config.Lines[line].CellsMD.Length - 1);
			var lastReel = config.ReelsColumnsCount - 1;
			const int lastLine = 0;

			// A vertical line ends on the bottom edge. Otherwise a last cell on the last reel ends
			// on the right edge, one in row 0 ends on the top edge, and any other ends on the
			// bottom edge.
			if (config.Lines[line].CellsMD.First().GetReel() == config.Lines[line].CellsMD.Last().GetReel())
			{
				return new Vector2D(GetLineX(reelsConfig, config.Lines[line].CellsMD[lastIndex]), reelsConfig.SlotSize.Height);
			}

			if (config.Lines[line].CellsMD[lastIndex].GetReel() == lastReel)
			{
				return new Vector2D(reelsConfig.SlotSize.Width, GetLineY(reelsConfig, config.Lines[line].CellsMD[lastIndex]));
			}

			if (config.Lines[line].CellsMD[lastIndex].GetLine() == lastLine)
			{
				return new Vector2D(GetLineX(reelsConfig, config.Lines[line].CellsMD[lastIndex]), 0);
			}

			return new Vector2D(GetLineX(reelsConfig, config.Lines[line].CellsMD[lastIndex]), reelsConfig.SlotSize.Height);
		}

		/// <summary>
		/// Centre X of a reel. For example, reel 2, symbol width 100 and SymbolOffset.X 10 give 200
		/// + 10 + 50 = 260.
		/// </summary>
		float GetLineX(ReelsConfig reelsConfig, int[] cells)
		{
			var reel = cells.GetReel();
			return reel * reelsConfig.SymbolSize.X + reelsConfig.SymbolOffset.X + reelsConfig.SymbolSize.X / 2;
		}

		float GetLineY(ReelsConfig reelsConfig, int[] cells)
		{
			var reel = cells.GetReel();
			var line = cells.GetLine();

			return reelsConfig.SymbolOffset.Y + line * reelsConfig.SymbolSize.Y + reelsConfig.SymbolSize.Y / 2 + reelsConfig.ReelOffset[reel] * reelsConfig.SymbolSize.Y;
		}
	}
}
