/*
 * Runs the super-stack animation before a given line animation. The super-stack part is requested
 * from the builder inside Build, not in the constructor, so it uses whatever description the
 * builder holds at build time. Without one, the empty action leaves the line animation to play
 * alone.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.SuperStack
{
	internal class LegendOfElementsSuperStackAnimationAction : BaseAction
	{
		private AbstractIntervalAction _lineAnimation;
		private LegendOfElementsSuperStackActionBuilderComponent _superStackActionBuilderComponent;

		public LegendOfElementsSuperStackAnimationAction(AbstractIntervalAction lineAnimation, LegendOfElementsSuperStackActionBuilderComponent actionBuilderComponent)
		{
			_lineAnimation = lineAnimation;
			_superStackActionBuilderComponent = actionBuilderComponent;
		}

		protected override AbstractIntervalAction Build()
		{
			var superStackAction = _superStackActionBuilderComponent.GetSuperStackAnimation();
			return new SeriesAction(superStackAction, _lineAnimation);
		}
	}
}
