/*
 * Specializes the generic game state machine for Game364 by replacing two transition factories.
 * Stop-to-begin-free-spins and stop-to-scatter use this game's response tests, but they still
 * target the base BeginFreeSpins and Scatter states and share the base ResponseHolder.
 */
using BRITEVEX.Machines.Networking.Model;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using ReelsEngine.BaseGame.Action;
using ReelsEngine.BaseGame.StateMachine.States;
using Monosyne.Fsm;
using ReelsEngine.BaseGame.Action.Decorators;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.StateMachine
{
	public class RapidFireGameStateMachine<TResponse> : GameStateMachine<TResponse> where TResponse : SpinResponseEx
	{
		public RapidFireGameStateMachine(Monosyne.Game game, Monosyne.IFramePulse pulse, ISpinRequestor<TResponse> spinRequestor) 
			: base(game, pulse, spinRequestor)
		{
		}

		protected override StopToBeginFreeSpin<TResponse> CreateStopToBeginFreeSpinTransition()
		{
			return new RapidFireStopToBeginFreeSpin<TResponse>(BeginFreeSpins, ResponseHolder);
		}

		/// <summary>
		/// The scatter test requires zero free spins and the free-spin test requires more than
		/// zero, so a single response cannot satisfy both.
		/// </summary>
		protected override StopToScatter<TResponse> CreateStopToScatterTransition()
		{
			return new RapidFireStopToScatter<TResponse>(Scatter, ResponseHolder);
		}
	}
}
