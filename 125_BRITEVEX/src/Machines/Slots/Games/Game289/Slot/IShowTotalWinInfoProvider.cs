/*
 * Contract that hands out the presenter for the total-win info block.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
	public interface IShowTotalWinInfoProvider
	{
		IShowTotalWinInfoPresenter GetTotalWinInfoBlock();
	}
}
