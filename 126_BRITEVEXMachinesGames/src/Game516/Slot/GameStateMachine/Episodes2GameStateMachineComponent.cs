/*
 * Extends the multi-engine state machine so reel symbols pass through the fortune-mode view-reel
 * provider before use. For each analyzed response, the provider is switched to fortune-only
 * middle-reel mode and given the response's view reels before the base analysis runs. When engines
 * switch, the provider's resulting reels are written into the chosen engine's reel enumerators one
 * reel at a time, in place of the reels passed in.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.RandomProvider;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Machines.Games.Game516.Slot.GameStateMachine
{
    public class Episodes2GameStateMachineComponent: MultiEngineGameStateMachineWithFeatureManagerComponent
    {
        private readonly FortuneReelModeViewReelProviderComponent _modeViewReelProviderComponent;

        public Episodes2GameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder, IAnalyzeResponse featureBuilderComponent, ICompositeTotalBetValidator compositeTotalBetValidator, ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup, IManageableFeatureProvider manageableFeatureProvider, ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent, FortuneReelModeViewReelProviderComponent modeViewReelProviderComponent) 
            : base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent, compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, manageableFeatureProvider, commandFactory, featureManagerComponent)
        {
            _modeViewReelProviderComponent = modeViewReelProviderComponent;
        }

        protected override Task AnalyzeResponse(SpinResponseEx currentResponse)
        {
            // Updating first means the provider already holds this response's reels when the base
            // analysis runs and when Episodes2ReelActionDataBuilderComponent later reads
            // CurrentViewReels.
            _modeViewReelProviderComponent.UpdateMiddleReelModeToFortuneModeOnly();
            _modeViewReelProviderComponent.UpdateViewReels(currentResponse.ViewReels);
            return base.AnalyzeResponse(currentResponse);
        }

        protected override void ReplaceDrawIconByReelEngine(int engineIndex, List<List<int>> viewReels)
        {
            _modeViewReelProviderComponent.UpdateMiddleReelModeToFortuneModeOnly();
            _modeViewReelProviderComponent.UpdateViewReels(viewReels);
            // The parameter is overwritten, so the caller's list is replaced by the provider's
            // processed reels.
            viewReels = _modeViewReelProviderComponent.CurrentViewReels;

            var reelEngine = ReelEngineComponent.ReelEngines[engineIndex];

            // One command runs per reel index of the provider's reels, and engineIndex must be a
            // valid index into ReelEngines.
            for (var i = 0; i < viewReels.Count; i++)
            {
                new CorrectEnumeratorAfterSwitchEngineCommand(i, viewReels[i].ToArray(), reelEngine).Execute();
            }
        }
    }
}
