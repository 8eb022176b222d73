// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine.CashSlotMultiEngineDataDrivenGameStateMachineComponent is used here but not held by this program:
// the cash slots' game state machine component (the multi-engine feature-manager one: its icon replacers and spin requests are the base's), with the cash slots' view-reel hooks.
// Its state machine is the respin one unless a machine sets another (the cash slots' components that take it, 13487's and
// 520's, cast the slot's state machine to it; the cash slots' own state machines derive from it).

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine
{
    public partial class CashSlotMultiEngineDataDrivenGameStateMachineComponent : global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager.MultiEngineGameStateMachineWithFeatureManagerComponent
    {
        public CashSlotMultiEngineDataDrivenGameStateMachineComponent(global::BRITEVEX.Machines.Slots.Components.ServiceComponentsHolder serviceComponentsHolder, global::BRITEVEX.Machines.Slots.Components.MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder, global::BRITEVEX.Machines.Slots.Games.Common.Features.IAnalyzeResponse featureBuilderComponent, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IManageableFeatureProvider manageableFeatureProvider, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBetValidator compositeTotalBetValidator, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup, global::BRITEVEX.AutofacExtensions.Factories.ICommandFactory commandFactory, global::BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent, compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, manageableFeatureProvider, commandFactory, featureManagerComponent) { ConfigComponent = multiEngineServiceComponentsHolder.ConfigComponent; CreateStateMachine = CreateExtendedRespinGameStateMachine; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CashSlotContext CashSlotsContext { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent ConfigComponent { get; set; }
        protected virtual void CorrectSubViewReelsOnNextReel(ref global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> subViewReels, int engineIndex, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
        protected virtual global::BRITEVEX.Machines.UI.Controls.AbstractCheatArea CreateCheatArea() => default;
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> ExtractSubViewReels(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, bool arg2) => default;
        /// <summary>The engine's view reels as they are drawn (a copy the machine may change without touching the answer).</summary>
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> PrepareDrawViewReels(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) =>
            viewReels == null ? null : global::System.Linq.Enumerable.ToList(global::System.Linq.Enumerable.Select(viewReels, reel => global::System.Linq.Enumerable.ToList(reel)));
        protected virtual void PrepareViewReelByEngineIndex(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) { }
    }
}
