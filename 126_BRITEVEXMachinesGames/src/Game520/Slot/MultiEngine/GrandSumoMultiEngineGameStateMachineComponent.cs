/*
 * Game state machine for the multi-engine slot that hooks per-engine reel preparation. When an
 * engine moves to its next reel, CorrectSubViewReelsOnNextReel hands that engine's sub view reels
 * to the icon replacer for game field switches, if one is set. PrepareViewReelForNextReel passes
 * the view reels through PrepareDrawViewReels, defers to the base with the result, then dispatches
 * ChangeReelObjectEvent for the engine. CreateCheatArea attaches a multi-engine cheat area to the
 * root scene.
 */
using System.Collections.Generic;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Games.Game520.Slot.MachineEvents;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.UI.Controls;

namespace BRITEVEX.Machines.Games.Game520.Slot.MultiEngine
{
    internal class GrandSumoMultiEngineGameStateMachineComponent : CashSlotMultiEngineDataDrivenGameStateMachineComponent
    {
        public GrandSumoMultiEngineGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder,
            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder, IAnalyzeResponse featureBuilderComponent,
            IManageableFeatureProvider manageableFeatureProvider, ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup, ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent, manageableFeatureProvider,
                compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, commandFactory, featureManagerComponent)
        {
        }

        protected override void CorrectSubViewReelsOnNextReel(ref List<List<int>> subViewReels, int engineIndex, SpinResponseEx spinResponseEx)
        {
            var replacer = IconReplacerOnGameFieldsSwitch;
            // With no replacer configured, the sub view reels pass through unchanged.
            if (replacer != null)
            {
                // The ref parameter is never reassigned here, so any icon change has to be made
                // through the lists handed over in the context. The replacer's true or false
                // result is ignored.
                var replaceContext = new IconReplaceContext(subViewReels, spinResponseEx, ReelEngineComponent, engineIndex);
                replacer.TryReplaceIcons(replaceContext);
            }
        }

        protected override AbstractCheatArea CreateCheatArea()
        {
            var cheatArea = new MultiEngineCheatArea(Game, Scenes.ReelScene, ConfigComponent, ReelCheatConfig.CustomCheatConfig);
            // Added to the root scene before it is returned to the base.
            GameEnvironment.RootScene.AddChild(cheatArea);
            return cheatArea;
        }

        protected override void PrepareViewReelForNextReel(int engineIndex, List<List<int>> viewReels, List<Line> winLines,
            SpinResponseEx spinResponseEx)
        {
            // The base receives the prepared reels, not the original viewReels argument.
            var preparedViewReels = PrepareDrawViewReels(engineIndex, viewReels);

            base.PrepareViewReelForNextReel(engineIndex, preparedViewReels, winLines, spinResponseEx);
            // Dispatched after the base call, so listeners see the engine's reels already
            // prepared.
            GameEnvironment.SlotEventDispatcher.Dispatch(new ChangeReelObjectEvent(engineIndex));
        }
    }
}
