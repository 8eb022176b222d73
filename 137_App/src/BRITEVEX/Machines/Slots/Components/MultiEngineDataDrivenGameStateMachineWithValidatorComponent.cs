// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngineDataDrivenGameStateMachineWithValidatorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class MultiEngineDataDrivenGameStateMachineWithValidatorComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, global::ReelsEngine.BaseGame.StateMachine.ISpinRequestor<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx>
    {
        public MultiEngineDataDrivenGameStateMachineWithValidatorComponent() { }
        protected virtual global::System.Threading.Tasks.Task AnalyzeResponseTrackMultisession(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
        protected virtual global::System.Threading.Tasks.Task AnalyzeResponse(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
        protected virtual global::ReelsEngine.BaseGame.StateMachine.GameStateMachine<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> CreateGameStateMachine() => default;
        protected virtual void DoSpin() { }
        /// <summary>The spin's response from the server (through the request strategies); none when cancelled.</summary>
        public virtual async global::System.Threading.Tasks.Task<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> DoRequest() =>
            (await GetMachinesRequestResult(global::SF.Common.Model.Game.SpinCheat.Default, null, null)).Result;
        protected virtual global::System.Threading.Tasks.Task<global::BRITEVEX.Machines.Networking.Common.MachinesRequestResult<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx>> GetMachinesRequestResult(global::SF.Common.Model.Game.SpinCheat cheat, int[][] cheatLinesConfig, string specialConfig) => default;
        public virtual dynamic IconReplacer { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerOnGameFieldsSwitch { get; set; }
        /// <summary>Replaces icons of the view reels of the engines the answer keeps in play (503 and the cash slots set it).</summary>
        public global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerForActiveViewReels { get; set; }
        /// <summary>Replaces icons of the view reels of the engines out of play.</summary>
        public global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerForNotActiveViewReels { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacerOnStartSlot { get; set; }
        protected virtual bool IsMultisessionByFreeSpins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) => default;
        public MultiEngineDataDrivenGameStateMachineWithValidatorComponent(global::BRITEVEX.Machines.Slots.Components.ServiceComponentsHolder serviceComponentsHolder, global::BRITEVEX.Machines.Slots.Components.MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder, global::BRITEVEX.Machines.Slots.Games.Common.Features.IAnalyzeResponse featureBuilderComponent, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBetValidator compositeTotalBetValidator, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup, global::BRITEVEX.AutofacExtensions.Factories.ICommandFactory commandFactory, global::BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.FeatureManagerComponent featureManagerComponent) { Game = serviceComponentsHolder.Game; _game = serviceComponentsHolder.Game; _betManager = serviceComponentsHolder.BetManager; _machinesEventAggregator = serviceComponentsHolder.MachinesEventAggregator; ReelEngineComponent = multiEngineServiceComponentsHolder.ReelEngineComponent; ConfigComponent = multiEngineServiceComponentsHolder.ConfigComponent; _executionStrategies = serviceComponentsHolder.ExecutionStrategies; _machinesExecutionStrategies = serviceComponentsHolder.MachinesExecutionStrategies; _startBonusGameComponent = serviceComponentsHolder.StartBonusGameComponent; _connectionLostErrorHandler = serviceComponentsHolder.ConnectionLostErrorHandler; }
        /// <summary>The machine's engines and their configs.</summary>
        protected global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent ReelEngineComponent { get; }
        protected global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent ConfigComponent { get; }

        /// <summary>The services the spin requests run through (as the single-engine game state machine component holds them).</summary>
        protected readonly global::SF.Common.Utils.IExecutionStrategies _executionStrategies;
        protected readonly global::BRITEVEX.Machines.MachinesExecutionStrategies _machinesExecutionStrategies;
        protected readonly global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component.IIgnoreBonusGame _startBonusGameComponent;
        protected readonly global::BRITEVEX.MAAS.Core.Migration.ConnectionLostErrorHandler _connectionLostErrorHandler;

        /// <summary>The machine's state machine, once made (CreateGameStateMachine).</summary>
        public global::ReelsEngine.BaseGame.StateMachine.GameStateMachine<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> StateMachine { get; protected set; }

        /// <summary>A bonus the server has to restore: the machine goes to its bonus state.</summary>
        protected virtual void ToBonus() => StateMachine?.ToBonus();
        public global::Monosyne.Game Game { get; }
        public virtual bool NeedCheckMultisession { get; set; }
        protected virtual void PrepareViewReelForNextReel(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> drawViewReels, global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
        protected virtual void PrepareViewReelsForStartSlot(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> drawViewReels, global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
        public virtual void ProccessMultiEngine(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts.GameFieldMode nextGameField) { }
        protected virtual void ReplaceDrawIconByReelEngine(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) { }
        public virtual bool UseLockControlManager { get; set; }
        /// <summary>Set by machines 456 and 469 (as the single-engine component's flag); stored only: nothing here reads it.</summary>
        public virtual bool SafeUnlockControlManager { get; set; }
        public virtual dynamic _betManager { get; set; }
        public virtual dynamic _game { get; set; }
        public virtual dynamic _machinesEventAggregator { get; set; }
    }
}
