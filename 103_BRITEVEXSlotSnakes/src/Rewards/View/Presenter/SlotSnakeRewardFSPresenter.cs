/*
 * Fills in a free-spins reward popup: it writes the free-spin count and the total bet into the
 * view's text nodes, and the base class handles opening and closing.
 */
using System;
using Monosyne.Ext;
using Monosyne.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotSnakes.Rewards.View.Contract;
using static Monosyne.Ext.Utils.TextHelpers;

namespace BRITEVEX.SlotSnakes.Rewards.View.Presenter
{
	public class SlotSnakeRewardFSPresenter : SlotSnakeRewardBasePresenter<ISlotSnakeRewardFSView>
	{
		public SlotSnakeRewardFSPresenter(PresenterParameters parameters) : base(parameters) { }
		public void UpdateFSAmount(Int32 fsAmount)
			=> View.SpinAmountText.ChangeText(fsAmount);

		public void UpdateTotalBet(Double totalBet)
			=> View.TotalBetText.ChangeText(totalBet);
    }
}
