/*
 * Extends the multi-engine data-driven game state machine, passing every dependency straight to
 * the base and overriding only how drawn icons are written onto a reel engine. An engine whose
 * index is among the independent-reels mode ids keeps the base behaviour. For any other engine,
 * each reel's icon column is applied through its own enumerator-correction command.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;

namespace BRITEVEX.Machines.Games.Game487.Slot.GameStateMachine
{
    class HappyLionCrackItGameStateMachineComponent : CashSlotMultiEngineDataDrivenGameStateMachineComponent
    {
        public HappyLionCrackItGameStateMachineComponent(
            ServiceComponentsHolder serviceComponentsHolder,
            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            IManageableFeatureProvider manageableFeatureProvider,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent) : 
            base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent,
                manageableFeatureProvider, compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, commandFactory, featureManagerComponent)
        {
        }

        protected override void ReplaceDrawIconByReelEngine(int engineIndex, System.Collections.Generic.List<System.Collections.Generic.List<int>> viewReels)
        {
            // ContainsValue searches the dictionary's values, so engineIndex is compared with mode
            // ids, not keys; on a match the method returns right after the base call and the
            // per-reel loop never runs.
            if (CashSlotsContext.IndependentReelsModeIds.ContainsValue(engineIndex))
            {
                base.ReplaceDrawIconByReelEngine(engineIndex, viewReels);
                return;
            }

            for (int i = 0; i < viewReels.Count; i++)
            {
                // Each command gets the reel index, that reel's icon ids as an array and the
                // engine at engineIndex, and runs at once; a view of 5 reels issues 5 commands in
                // reel order.
                new CorrectEnumeratorAfterSwitchEngineCommand(i, viewReels[i].ToArray(), ReelEngineComponent.ReelEngines[engineIndex]).Execute();
            }
        }
    }
}
