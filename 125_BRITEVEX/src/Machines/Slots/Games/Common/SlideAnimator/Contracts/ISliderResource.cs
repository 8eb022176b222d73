/*
 * Exposes the Monosyne FSM state behind a slider resource.
 */
using Monosyne.Fsm;

namespace BRITEVEX.Machines.Slots.Games.Common.SlideAnimator.Contracts
{
	public interface ISliderResource
	{
		BaseState StateMachine { get; }
	}
}
