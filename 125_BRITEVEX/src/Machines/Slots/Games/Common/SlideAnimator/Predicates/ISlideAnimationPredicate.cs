/*
 * A check that Evaluate returns as a bool, plus a SetResult call that takes no arguments.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.SlideAnimator.Predicates
{
	public interface ISlideAnimationPredicate
	{
		bool Evaluate();

		void SetResult();
	}
}
