// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels.CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent
// is used here but not held by this program: the cash slots' fake reels whose fast-cash icons show a multiple of a base value
// (the total bet unless a machine says otherwise); the machines give the multipliers, the sticky icon and the regular
// fast-cash icons.
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels
{
    public partial class CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent : CashSlotMultiEngineIconEnumeratorComponent
    {
        public CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent() { }

        public CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent(Monosyne.Game game, MultiEngineReelConfigComponent configComponent,
            MultiEngineResponseHolderComponent responseHolder, BetManager betManager, MultiEngineIconModelComponent iconModelComponent,
            MultiEngineIconRenderObjectComponent iconRenderObjectComponent, ICompositeTotalBet totalBetComponent)
            : base(game, configComponent, responseHolder, betManager, iconModelComponent, iconRenderObjectComponent)
        {
            TotalBetComponent = totalBetComponent;
        }

        /// <summary>The machine's total bet, which the shown multipliers are divided by.</summary>
        protected ICompositeTotalBet TotalBetComponent { get; }

        /// <summary>The regular fast-cash icons (the machine's Configure sets them).</summary>
        public int[] FastCashIconRegularIndexes { get; set; }

        /// <summary>The sticky icon of the respins (the machine's Configure sets it).</summary>
        public int StickyIconId { get; set; }

        /// <summary>The value a multiplier of 1 shows: the total bet.</summary>
        protected virtual double GetIconBaseValue() => BetManager?.TotalBet ?? 0;

        /// <summary>The icon's multiplier on the reel: 1 unless a machine gives its own.</summary>
        protected virtual double GetMultiplier(int reelId, int iconId) => 1;

        protected override double GetFixedFastCashIconValue(Networking.Model.SpinResponseEx spinResponse) => GetIconBaseValue();

        protected override void UpdateFakeIconText(int engineIndex, int reelIndex, int iconId)
        {
            var iconModels = IconModelComponent?.IconModels;
            if (iconModels == null || engineIndex >= iconModels.Count)
                return;
            SetIconText(iconModels[engineIndex], reelIndex, iconId, GetIconBaseValue() * GetMultiplier(reelIndex, iconId));
        }
    }
}
