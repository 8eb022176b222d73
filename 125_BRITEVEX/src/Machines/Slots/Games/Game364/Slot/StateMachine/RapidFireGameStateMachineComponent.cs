/*
 * Plugs the Game364 state machine into the data-driven state-machine component. The constructor
 * forwards every dependency to the base unchanged. The factory override builds a
 * RapidFireGameStateMachine over SpinResponseEx, passing the game, the root scene's frame pulse
 * and the component itself. SlotComponents364 swaps the data-driven component for this type.
 */
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.States;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.ServiceComponentsHolderPart;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenGameStateMachineParts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.Transition;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.StateMachine
{
	using Monosyne.Ext;

	public class RapidFireGameStateMachineComponent : DataDrivenGameStateMachineComponent
	{
		public RapidFireGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, IAnalyzeResponse featureBuilderComponent,
			ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent)
			: base(serviceComponentsHolder, featureBuilderComponent, commandFactory, featureManagerComponent)
		{
		}

		protected override global::ReelsEngine.BaseGame.StateMachine.GameStateMachine<SpinResponseEx> CreateGameStateMachine()
		{
			// Passing this as the spin requestor means the component must implement
			// ISpinRequestor<SpinResponseEx>, and spin requests made by the machine come back
			// through it.
			return new RapidFireGameStateMachine<SpinResponseEx>(_game, GameEnvironment.RootScene.GetFramePulse(), this);
		}
	}
}
