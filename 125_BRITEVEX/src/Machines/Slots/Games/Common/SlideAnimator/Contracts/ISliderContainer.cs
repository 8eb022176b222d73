/*
 * Inputs for a slide animator: a state-machine resource, regular and loop text sets, and float
 * durations for the loop and acceleration phases.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.SlideAnimator.Contracts
{
	public interface ISliderContainer
	{
		ISliderResource SliderResource { get; }

		ISliderTxt[] SliderTxt { get; }
		ISliderTxt[] LoopSliderTxt { get; }

		float LoopStateDuration { get; }

		float AccelerationStateDuration { get; }
	}
}
