/*
 * Plugs the game-specific state machine into the state-machine component that works with the
 * feature manager. The constructor only forwards its dependencies to the base.
 * CreateGameStateMachine builds a HappyRedStateMachine from the game, the root scene's frame
 * pulse, this component as the spin requestor, and the feature availability provider.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;

namespace BRITEVEX.Machines.Games.Game498.Slot.GameStateMachine
{
	public class HappyRedStateMachineComponent : GameStateMachineWithFeatureManagerComponent
	{
		public HappyRedStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, IAnalyzeResponse featureBuilderComponent, IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider, IFeatureManagersUpdater featureManagersUpdater, IManageableFeatureProvider manageableFeatureProvider, ICompositeTotalBetValidator compositeTotalBetValidator, ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup, AutofacExtensions.Factories.ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent) : base(serviceComponentsHolder, featureBuilderComponent, featureAvailabilityByIdProvider, featureManagersUpdater, manageableFeatureProvider, compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, commandFactory, featureManagerComponent)
		{
		}

		protected override GameStateMachine<SpinResponseEx> CreateGameStateMachine()
		{
			// Passing this makes the component the ISpinRequestor that the machine sends spin
			// requests through. The component therefore has to keep satisfying that contract.
			return new HappyRedStateMachine(_game, GameEnvironment.RootScene.GetFramePulse(), this, FeatureAvailabilityByIdProvider);
		}
	}
}
