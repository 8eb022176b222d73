// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels.CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels
{
    public partial class CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public int[] FastCashIconRegularIndexes { get; set; }
        public int StickyIconId { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector.ICashReelsModeIdSelector CashReelsModeIdSelector { get; set; }
        public CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent() { }
        public CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent(global::Monosyne.Game game, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent responseHolder, global::BRITEVEX.Machines.BetManager betManager, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconModelComponent iconModelComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconRenderObjectComponent iconRenderObjectComponent, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet totalBetComponent) { Game = game; BetManager = betManager; ConfigComponent = configComponent; TotalBetComponent = totalBetComponent; }
        /// <summary>The machine's total bet, which the shown multipliers are divided by.</summary>
        protected global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet TotalBetComponent { get; }
        protected global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent ConfigComponent { get; }
        protected global::Monosyne.Game Game { get; }
        protected global::BRITEVEX.Machines.BetManager BetManager { get; }
        public virtual dynamic CashSlotsContext { get; set; }
        public virtual void ChangeFakeReelsToFree(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) { }
        public virtual void ChangeFakeReelsToRegular() { }
        protected virtual global::ReelsEngine.IIconEnumerator CreateIconEnumerator(int engineIndex, global::ReelsEngine.IReelsConfig reelsConfig) => default;
        protected virtual void FixFastCashIconsOnRespin(double betFromLastSpinResponse) { }
        protected virtual double GetFixedFastCashIconValue(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) => default;
        protected virtual double GetIconBaseValue() => default;
        protected virtual int GetIconToReplace(int engineIndex, int iconId) => default;
        protected virtual double GetMultiplier(int reelId, int iconId) => default;
        public virtual int GetReelCount(int currentEngineIndex) => default;
        public virtual int GetReelIndex(int currentEngineIndex, int reelIndex) => default;
        protected virtual bool CheckIconIdToUpdate(int iconId) => false;
        protected virtual void OnStopGeneralRespin(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) { }
        public virtual void SetIconText(dynamic arg0, int reelIndex, int iconId, double multiplier) { }
        public virtual void SetRangeFormatContainer(global::BRITEVEX.TextValueFormatter.Implementation.Container.ShortRangeFormatContainer arg0) { }
        protected virtual void UpdateFakeIconText(int engineIndex, int reelIndex, int iconId) { }
    }
}
