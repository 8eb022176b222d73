/*
 * Holds the animations started by one call, leaving out icons that were already animating.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.IconAnimator.Dtos
{
	public class IconAnimationToken
	{
		public readonly IReadOnlyList<IconAnimationInfo> IconAnimationInfos;

		public IconAnimationToken(IReadOnlyList<IconAnimationInfo> iconAnimationInfos)
		{
			IconAnimationInfos = iconAnimationInfos;
		}
	}
}
