/*
 * Extends the manual-balance total-win presenter with a reels-jackpot rule for
 * ShouldManualSetWinAmount. The rule answers true when the "Reels Jackpot" feature reports a
 * collected jackpot, or when the optional end-spins condition holds for the current spin response.
 * The constructor forwards its dependencies to the base and passes null as the base's last
 * argument.
 */
using Monosyne;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Infra;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using SlotBetManager = BRITEVEX.Machines.BetManager;
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot
{
    internal class ReelsJackpotAccumulativeTotalWinInfoPresenter : ManualBalanceAccumulativeTotalWinInfoPresenter
    {
        /// <summary>
        /// endSpinsConditionSource may be left null, in which case only the collected-jackpot check
        /// can make ShouldManualSetWinAmount true.
        /// </summary>
        public ReelsJackpotAccumulativeTotalWinInfoPresenter(
            ITotalWinInfoBlock infoBlock,
            IReelStateProvider reelStateProvider,
            IFramePulse framePulse,
            SlotBetManager betManager,
            SlotStateProvider slotStateProvider,
            Func<SpinResponseEx, bool> endSpinsConditionSource = null)
            : base(
                infoBlock,
                reelStateProvider,
                framePulse,
                betManager,
                slotStateProvider,
                endSpinsConditionSource,
                null)
        {
        }

        protected override bool ShouldManualSetWinAmount()
        {
            // Short-circuits: once a collected jackpot is found, the end-spins condition is not
            // evaluated.
            return CheckIfCollectedJackpotExists() || IsEndSpinsCondition();
        }
        
        /// <summary>
        /// Virtual so subclasses can replace the check; a fresh command is built from the "Reels
        /// Jackpot" feature builder info on every call.
        /// </summary>
        protected virtual bool CheckIfCollectedJackpotExists()
        {
            return new CheckIfCollectedJackpotExistsCommand(FeaturesEventDto.GetFeatureBuilderInfo("Reels Jackpot")).GetCommandResult<bool>();
        }

        private bool IsEndSpinsCondition()
        {
            // A missing condition counts as false instead of being invoked.
            return EndSpinsConditionSource != null && EndSpinsConditionSource(SpinResponse);
        }
    }
}
