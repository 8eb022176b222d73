/*
 * Switches the additional UI elements to the SpinBoard state each time the game state machine
 * fires its idle-to-begin-respin transition. The handler is hooked on initialize and removed on
 * dispose, so it can only fire while the component is live.
 */
using BRITEVEX.Machines.Games.Game493.GameStateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents;

namespace BRITEVEX.Machines.Games.Game493.Layout
{
	public class GrizzlyKingAdditionalUiElementsComponent : CashSlotAdditionalUiElementsComponent
	{	
		private GrizzlyKingExtendedGameStateMachine<SpinResponseEx> _statemachine;

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// The cast requires the environment's state machine to be a
			// GrizzlyKingExtendedGameStateMachine over SpinResponseEx; any other type throws
			// InvalidCastException here.
			_statemachine = (GrizzlyKingExtendedGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;

			_statemachine.IdleToBeginRespin.Triggered += BuildIdleToBeginRespins;
		}

		protected override void OnDispose()
		{
			_statemachine.IdleToBeginRespin.Triggered -= BuildIdleToBeginRespins;
			base.OnDispose();
		}

		private void BuildIdleToBeginRespins(Monosyne.Events.Event e)
		{
			SetActualState((int)elAdditionalElements.SpinBoard);
		}
	}
}
