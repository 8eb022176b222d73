/*
 * A total-win presenter that also asks for the win amount to be set manually on scatter spins, on
 * top of the cases the reels-jackpot accumulative base already covers. All other behaviour and the
 * optional end-spin condition are passed straight to the base.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using Monosyne;
using System;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Respin;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.Animations;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.BottomPanel
{
	class SinfulWinsTotalWinInfoPresenter : ReelsJackpotAccumulativeTotalWinInfoPresenter
	{
		public SinfulWinsTotalWinInfoPresenter(
            ITotalWinInfoBlock infoBlock, 
			IReelStateProvider reelStateProvider, 
            IFramePulse framePulse, 
            BetManager betManager,
			SlotStateProvider slotStateProvider, 
            Func<SpinResponseEx, bool> endSpinsConditionSource = null) 
			: base(infoBlock, reelStateProvider, framePulse, betManager, slotStateProvider, endSpinsConditionSource)
		{ }

		protected override bool ShouldManualSetWinAmount()
		{
			return SpinResponse.IsScatter || base.ShouldManualSetWinAmount();
		}
	}
}
