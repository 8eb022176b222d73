/*
 * Holds the newly restored icons, the unlocked game field count and the super multi flag. The
 * action source keeps an icon when its GameFieldIndex is at most UnlockedGameFields, or keeps
 * every icon when IsSuperMultiCoinGrab is true.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.IconAnimationTwinkReelStop
{
	public class GrandSumoIconsCGTwinkFeatureModelDto : IFeatureModelDto, IFeatureViewDto
	{
		public readonly List<ReelLinePositionIconInfo> IconInfos;
		public readonly bool IsSuperMultiCoinGrab;
		public readonly int UnlockedGameFields;
		
		public GrandSumoIconsCGTwinkFeatureModelDto(List<ReelLinePositionIconInfo> iconInfos, int unlockedGamefields, bool isSuperMultiCoinGrab)
		{
			IconInfos = iconInfos;
			UnlockedGameFields = unlockedGamefields;
			IsSuperMultiCoinGrab = isSuperMultiCoinGrab;
		}
	}
}
