// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine.CashSlotMultiEngineDataDrivenGameStateMachineComponent is used here but not held by this program:
// the cash slots' game state machine component (the multi-engine feature-manager one: its state machine factory, icon replacers and spin requests are the base's), with the cash slots' view-reel hooks.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine
{
    public partial class CashSlotMultiEngineDataDrivenGameStateMachineComponent : global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager.MultiEngineGameStateMachineWithFeatureManagerComponent
    {
        public global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerForActiveViewReels { get; set; }
        public global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerForNotActiveViewReels { get; set; }
        public CashSlotMultiEngineDataDrivenGameStateMachineComponent(global::BRITEVEX.Machines.Slots.Components.ServiceComponentsHolder serviceComponentsHolder, global::BRITEVEX.Machines.Slots.Components.MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder, global::BRITEVEX.Machines.Slots.Games.Common.Features.IAnalyzeResponse featureBuilderComponent, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IManageableFeatureProvider manageableFeatureProvider, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBetValidator compositeTotalBetValidator, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup, global::BRITEVEX.AutofacExtensions.Factories.ICommandFactory commandFactory, global::BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent, compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, manageableFeatureProvider, commandFactory, featureManagerComponent) { ConfigComponent = multiEngineServiceComponentsHolder.ConfigComponent; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CashSlotContext CashSlotsContext { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent ConfigComponent { get; set; }
        protected virtual void CorrectSubViewReelsOnNextReel(ref global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> subViewReels, int engineIndex, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
        protected virtual global::BRITEVEX.Machines.UI.Controls.AbstractCheatArea CreateCheatArea() => default;
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> ExtractSubViewReels(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, bool arg2) => default;
        public virtual dynamic PrepareDrawViewReels(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) => default;
        protected virtual void PrepareViewReelByEngineIndex(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) { }
        public virtual dynamic ReelEngineComponent { get; set; }
        public virtual dynamic ResponseHolder { get; set; }
        public virtual void ResponseHolderTakeViewReelActive(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, dynamic winLines) { }
    }
}
