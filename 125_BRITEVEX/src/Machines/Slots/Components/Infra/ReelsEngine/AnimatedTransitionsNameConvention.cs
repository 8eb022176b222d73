/*
 * Builds the state and node names used by AnimatedTransitionsAnticipatorActivator. The animation
 * number indexes the anticipation icon array, so with icons {7, 9}, number 1 gives "icon_9" and
 * "render_9"; the start, end and default names are fixed.
 */
namespace BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine
{
	public class AnimatedTransitionsNameConvention
	{
		private readonly int[] _anticipationIcons;

		public AnimatedTransitionsNameConvention(int[] anticipationIcons)
		{
			_anticipationIcons = anticipationIcons;
		}

		public string GetIconStateName(int animationNum)
		{
			return "icon_" + _anticipationIcons[animationNum];
		}

		public string GetRenderIconName(int animationNum)
		{
			return "render_" + _anticipationIcons[animationNum];
		}

		public string GetStartStateName()
		{
			return "start";
		}

		public string GetEndStateName()
		{
			return "end";
		}

		public string GetDefaultStateName()
		{
			return "default";
		}
	}
}
