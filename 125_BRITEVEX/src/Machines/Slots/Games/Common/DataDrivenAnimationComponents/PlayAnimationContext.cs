/*
 * Immutable set of four flags naming the win line phases at which an animation should play.
 */
using Monosyne.Actions;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
	public class PlayAnimationContext
	{
		public readonly bool BeforeWinLines;
		public readonly bool BeforeGeneralWinLine;
		public readonly bool AfterGeneralWinLine;
		public readonly bool AfterWinLines;

		/// <summary>
		/// Each flag defaults to false, so callers set only the phases they need.
		/// </summary>
		public PlayAnimationContext(bool beforeWinLines = false, bool beforeGeneralWinLine = false, bool afterGeneralWinLine = false, bool afterWinLines = false)
		{
			BeforeWinLines = beforeWinLines;
			BeforeGeneralWinLine = beforeGeneralWinLine;
			AfterGeneralWinLine = afterGeneralWinLine;
			AfterWinLines = afterWinLines;
		}
	}
}
