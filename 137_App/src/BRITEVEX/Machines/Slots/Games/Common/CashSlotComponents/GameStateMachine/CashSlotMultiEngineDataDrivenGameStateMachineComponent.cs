// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine.CashSlotMultiEngineDataDrivenGameStateMachineComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine
{
    public partial class CashSlotMultiEngineDataDrivenGameStateMachineComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerForActiveViewReels { get; set; }
        public global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerForNotActiveViewReels { get; set; }
        public global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerOnStartSlot { get; set; }
        public global::System.Func<global::Monosyne.Game, global::Monosyne.IFramePulse, global::ReelsEngine.BaseGame.StateMachine.ISpinRequestor<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx>, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider, global::ReelsEngine.BaseGame.StateMachine.GameStateMachine<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx>> StateMachineFunc { get; private set; }
        public void SetStateMachineFunc(global::System.Func<global::Monosyne.Game, global::Monosyne.IFramePulse, global::ReelsEngine.BaseGame.StateMachine.ISpinRequestor<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx>, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider, global::ReelsEngine.BaseGame.StateMachine.GameStateMachine<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx>> stateMachineFunc) => StateMachineFunc = stateMachineFunc;
        public CashSlotMultiEngineDataDrivenGameStateMachineComponent() { }
        public CashSlotMultiEngineDataDrivenGameStateMachineComponent(global::BRITEVEX.Machines.Slots.Components.ServiceComponentsHolder serviceComponentsHolder, global::BRITEVEX.Machines.Slots.Components.MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder, global::BRITEVEX.Machines.Slots.Games.Common.Features.IAnalyzeResponse featureBuilderComponent, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IManageableFeatureProvider manageableFeatureProvider, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBetValidator compositeTotalBetValidator, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup, global::BRITEVEX.AutofacExtensions.Factories.ICommandFactory commandFactory, global::BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.FeatureManagerComponent featureManagerComponent) { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CashSlotContext CashSlotsContext { get; set; }
        public virtual dynamic ConfigComponent { get; set; }
        protected virtual void CorrectSubViewReelsOnNextReel(ref global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> subViewReels, int engineIndex, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
        protected virtual global::BRITEVEX.Machines.UI.Controls.AbstractCheatArea CreateCheatArea() => default;
        protected virtual global::ReelsEngine.BaseGame.StateMachine.GameStateMachine<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> CreateGameStateMachine() => default;
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> ExtractSubViewReels(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, bool arg2) => default;
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider FeatureAvailabilityByIdProvider { get; set; }
        public virtual dynamic Game { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.ComplexIconReplacer IconReplacer { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.ComplexIconReplacer IconReplacerOnGameFieldsSwitch { get; set; }
        public virtual dynamic PrepareDrawViewReels(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) => default;
        protected virtual void PrepareViewReelByEngineIndex(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) { }
        protected virtual void PrepareViewReelForNextReel(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
        protected virtual void PrepareViewReelsForStartSlot(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
        public virtual dynamic ReelEngineComponent { get; set; }
        protected virtual void ReplaceDrawIconByReelEngine(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) { }
        public virtual dynamic ResponseHolder { get; set; }
        public virtual void ResponseHolderTakeViewReelActive(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, dynamic winLines) { }
        public virtual bool UseLockControlManager { get; set; }
    }
}
