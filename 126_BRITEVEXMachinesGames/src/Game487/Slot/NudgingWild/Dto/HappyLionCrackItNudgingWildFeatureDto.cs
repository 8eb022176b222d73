/*
 * Carries one spin's nudging wild result from the data builder to the action source. It holds one
 * NudgingWildReelInfo per configured reel with its nudge direction and animation index, the wild
 * cells to animate, and flags that summarize the reels. The same object serves as both model DTO
 * and view DTO.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Games.Game487.Slot.NudgingWild.Dto
{
	/// <summary>
	/// NudgingAnimIndex is the stacked segment length minus one for up and down nudges, and -1
	/// otherwise. The action source picks an animation state and a delay from it.
	/// </summary>
	public struct ReelAnimDataContainer
	{
		public readonly NudgingState NudgingState;
		public readonly int NudgingAnimIndex;
		public ReelAnimDataContainer(NudgingState nudgingState, int nudgingAnimIndex)
		{
			this.NudgingState = nudgingState;
			this.NudgingAnimIndex = nudgingAnimIndex;
		}
	}

	public class HappyLionCrackItNudgingWildFeatureDto: IFeatureModelDto, IFeatureViewDto
	{
		public readonly List<ReelLinePositionIconInfo> ExpandingIcons;
		public readonly NudgingWildReelInfo[] ReelInfos;
		/// <summary>
		/// есть пророст на каком-либо ролике
		/// </summary>
		public readonly bool SlotHasAnyExpandingIcons;
		/// <summary>
		/// The data builder sets this to true when every configured reel has a state other than
		/// None. It is also true when no reels are configured.
		/// </summary>
		public readonly bool AllReelsHasExpandingIcons;

		/// <summary>
		/// Set when any winning combination contains icon 3. While it is set, reel correction uses
		/// icon 18 instead of each reel's configured icon.
		/// </summary>
		public readonly bool WildsInWinWays;

		public HappyLionCrackItNudgingWildFeatureDto(NudgingWildReelInfo[] reelInfos, bool slotHasAnyExpandingIcons,
			bool allReelsHasExpandingIcons, List<ReelLinePositionIconInfo> expandingIcons, bool wildsInWinWays)
		{
			ReelInfos = reelInfos;
			SlotHasAnyExpandingIcons = slotHasAnyExpandingIcons;
			AllReelsHasExpandingIcons = allReelsHasExpandingIcons;
			ExpandingIcons = expandingIcons;
			WildsInWinWays = wildsInWinWays;
		}
	}

	public class NudgingWildReelInfo
	{
		public readonly ReelIconInfo ReelData;
		public readonly ReelAnimDataContainer ReelAnimData;

		/// <summary>
		/// The reel number and nudging icon id are kept together as a ReelIconInfo.
		/// </summary>
		public NudgingWildReelInfo(int reelNumber, int nudgingIconId, ReelAnimDataContainer reelAnimData)
		{
			ReelData = new ReelIconInfo(reelNumber, nudgingIconId);
			ReelAnimData = reelAnimData;
		}
	}
}
