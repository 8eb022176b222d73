// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngineDataDrivenGameStateMachineWithValidatorComponent is used here but not held by this program.
// The multi-engine machines with feature bets put it in the multi-engine game state machine's place (Replace), so it is one: the
// single-engine game state machine's spin, requests and analysis, with the machine's engines, their configs and the response holder that
// takes each engine's part of an answer (every multi-engine machine's, not only the cash slots').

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
            : base(serviceComponentsHolder, featureBuilderComponent, commandFactory, featureManagerComponent) { Game = serviceComponentsHolder.Game; _betManager = serviceComponentsHolder.BetManager; ReelEngineComponent = multiEngineServiceComponentsHolder.ReelEngineComponent; ConfigComponent = multiEngineServiceComponentsHolder.ConfigComponent; ResponseHolder = multiEngineServiceComponentsHolder.ResponseHolder; }
        /// <summary>The machine's engines and their configs.</summary>
        protected global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent ReelEngineComponent { get; }
        protected global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent ConfigComponent { get; }

        public global::Monosyne.Game Game { get; }
        /// <summary>Each engine's part of the answer.</summary>
        public virtual global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent ResponseHolder { get; set; }
        /// <summary>The response holder has a place for each engine from the start (none has its part before an answer is played:
        /// the machines' fake reels, as SilverLionCG's, read it when the first spin's reels start).</summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (ResponseHolder != null && ResponseHolder.SubViewReels == null)
            {
                var count = ConfigComponent?.EnginesCount ?? 0;
                ResponseHolder.SubViewReels = new global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>>[count];
                ResponseHolder.SubWinLines = new global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line>[count];
                ResponseHolder.ActiveEnginesFromResponse = new bool[count];
            }
        }
        /// <summary>An engine in play takes its part of the answer (as the machine draws it) into the response holder.</summary>
        protected virtual void PrepareViewReelForNextReel(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> drawViewReels, global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) =>
            ResponseHolderTakeViewReelActive(engineIndex, drawViewReels, winLines);
        /// <summary>The engine takes part in the answer: its view reels and win lines go to the response holder.</summary>
        public virtual void ResponseHolderTakeViewReelActive(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines)
        {
            var holder = ResponseHolder;
            if (holder == null)
                return;
            var count = global::System.Math.Max(engineIndex + 1, ConfigComponent?.EnginesCount ?? 0);
            holder.SubViewReels = Grow(holder.SubViewReels, count);
            holder.SubWinLines = Grow(holder.SubWinLines, count);
            holder.ActiveEnginesFromResponse = Grow(holder.ActiveEnginesFromResponse, count);
            holder.SubViewReels[engineIndex] = viewReels;
            holder.SubWinLines[engineIndex] = winLines;
            holder.ActiveEnginesFromResponse[engineIndex] = true;
        }

        private static T[] Grow<T>(T[] items, int count)
        {
            if (items != null && items.Length >= count)
                return items;
            var grown = new T[count];
            items?.CopyTo(grown, 0);
            return grown;
        }
        protected virtual void PrepareViewReelsForStartSlot(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> drawViewReels, global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
        /// <summary>
        /// Each engine in play (the next game field's with NextGameField, else the one the answer was played on, as the reel
        /// engine component's activity detector tells) takes its part of the answer's view reels (its place on the field, as
        /// the reel config gives it) and the answer's win lines.
        /// </summary>
        public virtual void ProccessMultiEngine(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts.GameFieldMode nextGameField)
        {
            for (var engineIndex = 0; engineIndex < (ConfigComponent?.EnginesCount ?? 0); engineIndex++)
            {
                var active = nextGameField == global::BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts.GameFieldMode.NextGameField
                    ? ReelEngineComponent.WillBeActiveGameField(engineIndex, currentResponse)
                    : ReelEngineComponent.WasActiveGameField(engineIndex, currentResponse);
                if (active)
                    PrepareViewReelForNextReel(engineIndex, ReelEngineComponent.ExtractSubViewReels(engineIndex, currentResponse.ViewReels), currentResponse.WinLines, currentResponse);
            }
        }

        /// <summary>A spin's answer, once it is the current one, goes to the engines it was played on before it is analysed.</summary>
        protected override global::System.Threading.Tasks.Task AnalyzeResponseTrackMultisession(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse)
        {
            ProccessMultiEngine(currentResponse, global::BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts.GameFieldMode.CurrentGameField);
            return base.AnalyzeResponseTrackMultisession(currentResponse);
        }
        protected virtual void ReplaceDrawIconByReelEngine(int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) { }
        public virtual dynamic _betManager { get; set; }
    }
}
