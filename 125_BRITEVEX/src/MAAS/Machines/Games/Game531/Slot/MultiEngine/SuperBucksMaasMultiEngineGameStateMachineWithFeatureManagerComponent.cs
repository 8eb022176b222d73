/*
 * Specializes the multi-engine game state machine with feature manager for this game. It forwards
 * every dependency unchanged to the base constructor and overrides only the free-spins
 * multisession check.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.MAAS.Machines.Components;

namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.MultiEngine
{
    public class SuperBucksMaasMultiEngineGameStateMachineWithFeatureManagerComponent: MaasMultiEngineGameStateMachineWithFeatureManagerComponent
    {
        /// <summary>
        /// Takes the same ten dependencies as the base and passes them through in the same order;
        /// this class keeps no state of its own.
        /// </summary>
        public SuperBucksMaasMultiEngineGameStateMachineWithFeatureManagerComponent(
            ServiceComponentsHolder serviceComponentsHolder,
            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,
            IManageableFeatureProvider manageableFeatureProvider,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent,
            EventBus.IEventBusService eventBusService,
            MaasProxy maasProxy)
            : base(serviceComponentsHolder,
                multiEngineServiceComponentsHolder,
                featureBuilderComponent,
                compositeTotalBetValidator,
                compositeTotalBetShowLowBalancePopup,
                manageableFeatureProvider,
                commandFactory,
                featureManagerComponent,
                eventBusService,
                maasProxy)
        {
        }
        
        /// <summary>
        /// Answers false for every pair of responses and reads neither argument, so free-spin
        /// sessions are never classed as multisession through this check.
        /// </summary>
        protected override bool IsMultisessionByFreeSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            return false;
        }
    }
}
