/*
 * Extends the extended game state machine with one extra transition. After the base transitions
 * are built, Idle gains a HappyRedIdleToBeginFreeSpin that leads to BeginFreeSpins and reads
 * responses through the shared ResponseHolder.
 */
using Monosyne;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine;

namespace BRITEVEX.Machines.Games.Game498.Slot.GameStateMachine
{
	public class HappyRedStateMachine : ExtendedGameStateMachine<SpinResponseEx>
	{
		public HappyRedStateMachine(Game game, IFramePulse pulse, ISpinRequestor<SpinResponseEx> spinRequestor, IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider) : base(game, pulse, spinRequestor, featureAvailabilityByIdProvider)
		{
		}

		protected override void CreateTransitions()
		{
			base.CreateTransitions();
			Idle.AddTransition(new HappyRedIdleToBeginFreeSpin(BeginFreeSpins, base.ResponseHolder));
		}
	}
}
