/*
 * Phases of a slider's motion, declared in order: idle, acceleration, loop, deacceleration.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.SlideAnimator.Types
{
	public enum SliderState
	{
		Idle,
		Acceleration,
		Loop,
		Deacceleration
	}
}
