// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ManualBalance.ManualBalanceAccumulativeTotalWinInfoPresenter is used here but not held by this program.
// The total win presenter of machines whose features set the total win by hand (ManualWinAmountEvent) while a spin
// plays: at the end of a spin where the win is set by hand (ShouldManualSetWinAmount: by default the end-of-spins
// condition the machine gives, if any), the total stays as the feature set it; otherwise the spin's total comes from
// the regular or free-spins calculators, as the plain presenter does. It keeps the last features event for the
// machines that read it.
using System;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using Monosyne;

namespace BRITEVEX.Machines.Slots.Games.Common.ManualBalance
{
    public class ManualBalanceAccumulativeTotalWinInfoPresenter : ShowTotalWinInfoPresenter
    {
        protected readonly SlotStateProvider SlotStateProvider;
        protected readonly Func<SpinResponseEx, bool> EndSpinsConditionSource;
        protected readonly StartGameResponseEx StartGameResponse;

        public ManualBalanceAccumulativeTotalWinInfoPresenter(ITotalWinInfoBlock infoBlock, IReelStateProvider reelStateProvider,
            IFramePulse framePulse, BetManager betManager, SlotStateProvider slotStateProvider,
            Func<SpinResponseEx, bool> endSpinsConditionSource = null, StartGameResponseEx startGameResponse = null)
            : base(infoBlock, reelStateProvider, framePulse, betManager)
        {
            SlotStateProvider = slotStateProvider;
            EndSpinsConditionSource = endSpinsConditionSource;
            StartGameResponse = startGameResponse;
        }

        /// <summary>The features event of the spin shown.</summary>
        protected FeaturesEventDto FeaturesEventDto { get; private set; }

        public virtual void SetFeaturesEventDto(FeaturesEventDto featuresEventDto) => FeaturesEventDto = featuresEventDto;

        /// <summary>Whether the spin's win is set by hand (the end-of-spins condition holds for the response).</summary>
        protected virtual bool ShouldManualSetWinAmount() =>
            EndSpinsConditionSource != null && SpinResponse != null && EndSpinsConditionSource(SpinResponse);

        protected override void OnEndSpins()
        {
            if (SpinResponse == null || ShouldManualSetWinAmount())
                return;
            base.OnEndSpins();
        }
    }
}
