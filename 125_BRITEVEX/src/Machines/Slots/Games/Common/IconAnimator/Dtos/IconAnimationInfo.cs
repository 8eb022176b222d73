/*
 * Pairs a reel and icon position with the animation state that IconAnimator sets on start and on
 * finish.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.IconAnimator.Dtos
{
	public class IconAnimationInfo
	{
		public readonly ReelIconInfo ReelIconInfo;
		public IconAnimationState State;
		public IconAnimationInfo(int reelIndex, int iconIndex)
		{
			ReelIconInfo = new ReelIconInfo(reelIndex, iconIndex);
		}
	}
}
