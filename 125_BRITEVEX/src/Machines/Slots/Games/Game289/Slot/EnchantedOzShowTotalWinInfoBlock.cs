/*
 * Updates the bottom panel's total win when spins end, except when symbol 18 is on screen.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using System.Linq;
using Monosyne;
namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    internal class EnchantedOzShowTotalWinInfoBlock : ShowTotalWinInfoPresenter
    {
        public EnchantedOzShowTotalWinInfoBlock(ITotalWinInfoBlock infoBlock, IReelStateProvider reelStateProvider, IFramePulse framePulse, BetManager betManager)
            : base(infoBlock, reelStateProvider, framePulse, betManager)
        {
        }

        protected override void OnEndSpins()
        {
            if (SpinResponse != null)
            {
                // With no response, or with 18 on any reel, SetTotalWin is not called here, so the
                // displayed total stays as it was.
                if (!SpinResponse.ViewReels.Any(r => r.Contains(18)))
                {
                    SetTotalWin(SpinResponse.WinAmount);
                }
            }
        }
    }
}
