/*
 * Contract for a slider text element that replaces its shown text.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.SlideAnimator.Contracts
{
	public interface ISliderTxt
	{
		void ChangeText(string value);
	}
}
