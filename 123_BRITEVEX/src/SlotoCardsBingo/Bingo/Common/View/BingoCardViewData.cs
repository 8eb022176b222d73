/*
 * Carries the cell and its index, both fixed at construction, to a bingo cell view, along with a
 * Zoomed flag callers can change later.
 */
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.View
{
	public class BingoCardViewData
	{
		public BingoCardViewData(BingoCell cellInfo, int index)
		{
			CellInfo = cellInfo;
			Index = index;
		}

		public int Index { get; }
		public BingoCell CellInfo { get; }
		public bool Zoomed { get; set; }
	}
}
