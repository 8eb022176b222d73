/*
 * A multi-engine cash-slot state machine component that forwards all its dependencies to the base
 * unchanged. It replaces the game state machine with SweetToothExtendedGameStateMachine, adding
 * the game-specific transitions into respins.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using FeatureInfo = BRITEVEX.Machines.Networking.Infos.FeatureInfo;
using ReelsEngine.BaseGame.StateMachine;
using Monosyne.Ext;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;

namespace BRITEVEX.Machines.Games.Game502.Slot.GameStateMachine
{
    internal class SweetToothGameStateMachineComponent : CashSlotMultiEngineDataDrivenGameStateMachineComponent
    {
        public SweetToothGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent, IManageableFeatureProvider manageableFeatureProvider,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup, ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent,
                manageableFeatureProvider, compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup,
                commandFactory, featureManagerComponent)
        {
        }

        /// <summary>
        /// The root scene's frame pulse drives the machine, and this component itself is passed in
        /// as the spin requestor.
        /// </summary>
        protected override GameStateMachine<SpinResponseEx> CreateGameStateMachine()
        {
            return new SweetToothExtendedGameStateMachine<SpinResponseEx>(Game, GameEnvironment.RootScene.GetFramePulse(), this,
                FeatureAvailabilityByIdProvider);
        }
    }
}
