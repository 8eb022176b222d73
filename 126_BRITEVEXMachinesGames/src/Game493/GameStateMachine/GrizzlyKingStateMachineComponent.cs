/*
 * Provides this game's state machine component. All of its dependencies are forwarded to the
 * cash-slot multi-engine data-driven base. Its only change is that it creates a
 * GrizzlyKingExtendedGameStateMachine for spin responses, which adds the Idle to respin start
 * transition. The background component relies on GameEnvironment.GameStateMachine having that
 * type.
 */
namespace BRITEVEX.Machines.Games.Game493.GameStateMachine
{
    using Machines.Slots.Components;
    using AutofacExtensions.Factories;

    using Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine;
    using Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
    using Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
    using Machines.Slots.Games.Common.Features;
    using Machines.Slots.Games.Common.FeatureManager.Components;
    // using Machines.Slots.Games.Common.FcsStateMachine.Common.SpinRequestor.Abstract; (a namespace the program does not hold; nothing of it is used here)

    using global::ReelsEngine.BaseGame.StateMachine;

    using Machines.Networking.Model;

    using Monosyne.Ext;

    internal class GrizzlyKingStateMachineComponent : CashSlotMultiEngineDataDrivenGameStateMachineComponent
    {
        /// <summary>
        /// No extra state is kept; every argument goes straight to the base constructor in the same
        /// order.
        /// </summary>
        public GrizzlyKingStateMachineComponent(
            ServiceComponentsHolder serviceComponentsHolder,
            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            IManageableFeatureProvider manageableFeatureProvider,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent)
            : base(
                serviceComponentsHolder,
                multiEngineServiceComponentsHolder,
                featureBuilderComponent,
                manageableFeatureProvider,
                compositeTotalBetValidator,
                compositeTotalBetShowLowBalancePopup,
                commandFactory,
                featureManagerComponent)
        {
        }

        /// <summary>
        /// The component passes itself as the spin requestor, and the frame pulse comes from the
        /// root scene, so the machine is driven by the same scene pulse and issues its spin
        /// requests through this component.
        /// </summary>
        protected override GameStateMachine<SpinResponseEx> CreateGameStateMachine()
        {
            return new GrizzlyKingExtendedGameStateMachine<SpinResponseEx>(_game, GameEnvironment.RootScene.GetFramePulse(), this, FeatureAvailabilityByIdProvider);
        }
    }
}
