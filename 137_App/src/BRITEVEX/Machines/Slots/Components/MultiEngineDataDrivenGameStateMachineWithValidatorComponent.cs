// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngineDataDrivenGameStateMachineWithValidatorComponent is used here but not held by this program.
// The multi-engine machines with feature bets put it in the multi-engine game state machine's place (Replace), so it is one: the
// single-engine game state machine's spin, requests and analysis, with the machine's engines and their configs.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class MultiEngineDataDrivenGameStateMachineWithValidatorComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngineDataDrivenGameStateMachineComponent
    {
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerOnGameFieldsSwitch { get; set; }
        /// <summary>Replaces icons of the view reels of the engines the answer keeps in play (503 and the cash slots set it).</summary>
        public global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerForActiveViewReels { get; set; }
        /// <summary>Replaces icons of the view reels of the engines out of play.</summary>
        public global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerForNotActiveViewReels { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerOnStartSlot { get; set; }
        public MultiEngineDataDrivenGameStateMachineWithValidatorComponent(global::BRITEVEX.Machines.Slots.Components.ServiceComponentsHolder serviceComponentsHolder, global::BRITEVEX.Machines.Slots.Components.MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder, global::BRITEVEX.Machines.Slots.Games.Common.Features.IAnalyzeResponse featureBuilderComponent, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBetValidator compositeTotalBetValidator, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup, global::BRITEVEX.AutofacExtensions.Factories.ICommandFactory commandFactory, global::BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, featureBuilderComponent, commandFactory, featureManagerComponent) { Game = serviceComponentsHolder.Game; _betManager = serviceComponentsHolder.BetManager; ReelEngineComponent = multiEngineServiceComponentsHolder.ReelEngineComponent; ConfigComponent = multiEngineServiceComponentsHolder.ConfigComponent; }
        /// <summary>The machine's engines and their configs.</summary>
        protected global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent ReelEngineComponent { get; }
        protected global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent ConfigComponent { get; }

        public global::Monosyne.Game Game { get; }
        protected virtual void PrepareViewReelForNextReel(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> drawViewReels, global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
        protected virtual void PrepareViewReelsForStartSlot(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> drawViewReels, global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
        public virtual void ProccessMultiEngine(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts.GameFieldMode nextGameField) { }
        protected virtual void ReplaceDrawIconByReelEngine(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) { }
        public virtual dynamic _betManager { get; set; }
    }
}
