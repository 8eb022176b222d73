// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels.CashSlotMultiEngineIconEnumeratorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels
{
    public partial class CashSlotMultiEngineIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector.ICashReelsModeIdSelector CashReelsModeIdSelector { get; set; }
        public CashSlotMultiEngineIconEnumeratorComponent() { }
        public virtual dynamic ApplyReelsShift { get; set; }
        public virtual void AssignFakeReels(int engineIndex, dynamic arg1) { }
        public CashSlotMultiEngineIconEnumeratorComponent(global::Monosyne.Game game, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent responseHolder, global::BRITEVEX.Machines.BetManager betManager, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconModelComponent iconModelComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconRenderObjectComponent iconRenderObjectComponent) { Game = game; BetManager = betManager; ConfigComponent = configComponent; }
        protected global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent ConfigComponent { get; }
        protected global::Monosyne.Game Game { get; }
        protected global::BRITEVEX.Machines.BetManager BetManager { get; }
        public virtual dynamic CashSlotsContext { get; set; }
        public virtual void ChangeFakeReelsToFree(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) { }
        public virtual void ChangeFakeReelsToRegular() { }
        protected virtual bool CheckIconIdToUpdate(int iconId) => default;
        public virtual dynamic CopyReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> fakeReels) => default;
        protected virtual global::ReelsEngine.IIconEnumerator CreateIconEnumerator(int engineIndex, global::ReelsEngine.IReelsConfig reelsConfig) => default;
        public virtual dynamic CurrentFakeReels { get; set; }
        public virtual void FixFastCashIconsOnRespin(dynamic arg0) { }
        public virtual void FixFastCashIcons(dynamic arg0, dynamic engineIndex) { }
        protected virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> GetCurrentFakeReelsForReelEngine(int engineIndex) => default;
        public virtual dynamic GetFixedFastCashIconValue(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) => default;
        protected virtual int[] GetIconIndexesToReplace(int engineIndex, int iconId) => default;
        public virtual dynamic GetIconsRandomFunc(int engineIndex) => default;
        protected virtual double[] GetProbabilities(int iconId) => default;
        protected virtual int GetReelIndex(int engineIndex, int reelIndex) => default;
        protected virtual void OnStartGeneralFreeSpins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) { }
        protected virtual void OnStartGeneralRespin(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) { }
        protected virtual void OnStopGeneralRespin(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) { }
        public virtual dynamic SavedFakeReels { get; set; }
        public virtual void SetIconText(dynamic arg0, int reelIndex, int iconId, double totalBet) { }
        protected virtual void UpdateActiveReelStrips() { }
        public virtual void UpdateFakeIconIdOnReelStrips(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> fakeReels) { }
        public virtual void UpdateFakeIconTextOnReelStrips(int engineIndex, dynamic arg1) { }
        protected virtual void UpdateFakeIconText(int engineIndex, int reelIndex, int iconId) { }
        public virtual dynamic _reelEngineComponent { get; set; }
    }
}
